/*
 * Maps rows of the _etblARAPBatchDefaults table onto an object whose column values are held in
 * field collections from the base class. The constructor declares each column with a default, Get
 * loads one row through readFields, and the typed properties read and write those collections.
 * Insert sends the writable fields and keeps the new identity, Update sends only the modified
 * fields keyed by the id, and the two Delete methods remove rows by the read-only fields or by a
 * given id. Commands join DatabaseContext.DBTransaction when one is set, and the static GetID and
 * List build queries from caller-supplied join, filter and order text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	internal class DBARAPBatchDefaults : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Table name used by the constructor; the SQL strings below repeat the table name
		/// literally rather than reading this constant.
		/// </summary>
		public const string TABLENAME = "_etblARAPBatchDefaults";
		/// <summary>
		/// Column names, used both as keys into the field collections and as SQL column and
		/// parameter names.
		/// </summary>
		public const string IDARAPBATCHDEFAULTS = "idARAPBatchDefaults";
		public const string IDCMODULE = "iDCModule";
		public const string BAUTONUMBERS = "bAutoNumbers";
		public const string IAUTONUMPADLENGTH = "iAutoNumPadLength";
		public const string CAUTONUMPREFIX = "cAutoNumPrefix";
		public const string BAUTOREFNUMBERS = "bAutoRefNumbers";
		public const string IAUTOREFNUMPADLENGTH = "iAutoRefNumPadLength";
		public const string CAUTOREFNUMPREFIX = "cAutoRefNumPrefix";
		public const string _ETBLARAPBATCHDEFAULTS_IBRANCHID = "_etblARAPBatchDefaults_iBranchID";
		public const string _ETBLARAPBATCHDEFAULTS_DCREATEDDATE = "_etblARAPBatchDefaults_dCreatedDate";
		public const string _ETBLARAPBATCHDEFAULTS_DMODIFIEDDATE = "_etblARAPBatchDefaults_dModifiedDate";
		public const string _ETBLARAPBATCHDEFAULTS_ICREATEDBRANCHID = "_etblARAPBatchDefaults_iCreatedBranchID";
		public const string _ETBLARAPBATCHDEFAULTS_IMODIFIEDBRANCHID = "_etblARAPBatchDefaults_iModifiedBranchID";
		public const string _ETBLARAPBATCHDEFAULTS_ICREATEDAGENTID = "_etblARAPBatchDefaults_iCreatedAgentID";
		public const string _ETBLARAPBATCHDEFAULTS_IMODIFIEDAGENTID = "_etblARAPBatchDefaults_iModifiedAgentID";

		/// <summary>
		/// Declares every column with a typed default: 0 for ints, false for flags, empty strings
		/// for prefixes, and Defaults.NullDate for dates.
		/// </summary>
		public DBARAPBatchDefaults()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatchDefaults");
			fieldManager.Declare(IDARAPBATCHDEFAULTS, 0);
			fieldManager.Declare(IDCMODULE, 0);
			fieldManager.Declare(BAUTONUMBERS, false);
			fieldManager.Declare(IAUTONUMPADLENGTH, 0);
			fieldManager.Declare(CAUTONUMPREFIX, string.Empty);
			fieldManager.Declare(BAUTOREFNUMBERS, false);
			fieldManager.Declare(IAUTOREFNUMPADLENGTH, 0);
			fieldManager.Declare(CAUTOREFNUMPREFIX, string.Empty);
			fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_IBRANCHID, 0);
			fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_IMODIFIEDAGENTID, 0);
			// The id is declared a second time, after all the others, with an extra true argument;
			// the id property reads it from readOnlyFields, and Delete() matches on
			// readOnlyFields.
			fieldManager.Declare(IDARAPBATCHDEFAULTS, 0, true);
			// Gives the base class the table name and the branch column name.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLARAPBATCHDEFAULTS_IBRANCHID;
		}
		/// <summary>
		/// Rejects id 0 before any database work, then loads the row through Get(int); a missing
		/// row surfaces as the exception thrown by Get(string).
		/// </summary>
		public static DBARAPBatchDefaults GetRecord(int idARAPBatchDefaults)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatchDefaults from PK");
			if (idARAPBatchDefaults == 0)
				throw new EvolutionDatabaseException("Cannot instantiate ARAPBatchDefaults with idARAPBatchDefaults == 0");
			DBARAPBatchDefaults record = new DBARAPBatchDefaults();
			record.Get(idARAPBatchDefaults);
			return record;
		}
		/// <summary>
		/// Builds the where-clause text for Get(string). For id 42 the criteria is
		/// "idARAPBatchDefaults = 42" with surrounding whitespace and newlines, which Get trims
		/// only when building its not-found message.
		/// </summary>
		public override void Get(int idARAPBatchDefaults)
		{
			string criteria = null;
			criteria = string.Format(
				@"
				idARAPBatchDefaults = {0} 
			", idARAPBatchDefaults);
			Get(criteria);
		}
		/// <summary>
		/// Appends the caller's criteria verbatim after "where ", reads at most one row, and copies
		/// it into the fields through readFields.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblARAPBatchDefaults");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblARAPBatchDefaults] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 
			// Empty or null criteria is rejected before the connection is checked, so the command
			// text is never left ending in a bare "where ".
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblARAPBatchDefaults record without criteria");
			cmd.CommandText += criteria;
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblARAPBatchDefaults) cannot be retrieved: database connection has not been initialised.");
			// Opens a closed connection but never closes it, so the connection stays open for
			// later calls.
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow matches the "top 1" in the query, so only the first matching row is read.
			SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// On no match the reader is closed before throwing; otherwise the finally block closes
			// it even if readFields fails.
			if (!dr.HasRows)
			{
				dr.Close();
				throw new EvolutionDatabaseException("ARAPBatchDefaults record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				dr.Read();
				readFields(dr);
			}
			finally
			{
				dr.Close();
			}
		}
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblARAPBatchDefaults");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 idARAPBatchDefaults from [_etblARAPBatchDefaults] core " +
				joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty),
				conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			Object result = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar returns null when no row matches, which is reported as -1 rather than
			// as an exception.
			result = cmd.ExecuteScalar();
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
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblARAPBatchDefaults");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select * from [_etblARAPBatchDefaults] core " +
				joins +
				((filters.Length > 0) ? " where " + filters : string.Empty) +
				((order.Length > 0) ? " order by " + order : string.Empty),
				conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout; 
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable recordList = new DataTable();
			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			da.Fill(recordList);
			return recordList;
		}
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblARAPBatchDefaults");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				@"", conn);
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append(
"insert into [_etblARAPBatchDefaults] (\n");
			bool bFirst = true;
			// The bFirst flag puts a comma before every column except the first.
			foreach (string strField in writableFields.FieldNames)
			{
				if (bFirst)
					strSQL.Append(
"	 ");
				else
					strSQL.Append(
"	,");
				strSQL.Append(strField + "\n");
				bFirst = false;
			}
			strSQL.Append(")\nvalues (\n");
			bFirst = true;
			foreach (string strField in writableFields.FieldNames)
			{
				if (bFirst)
					strSQL.Append(
"	 @");
				else
					strSQL.Append(
"	,@");
				strSQL.Append(strField + "\n");
				bFirst = false;
			}
			strSQL.Append(")\nselect scope_identity() ");
			cmd.CommandText = strSQL.ToString();
			foreach (string strField in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull, matching the date
				// getters that turn DBNull back into NullDate.
				if (fields[strField] is DateTime && (DateTime)fields[strField] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + strField, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + strField, fields[strField]);
			}
			if (conn == null)
				throw new EvolutionDatabaseException("Record (_etblARAPBatchDefaults) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back from SQL Server as a decimal, so Convert.ToInt32 is used
			// rather than a cast; the new id is written into rawFields.
			rawFields[IDARAPBATCHDEFAULTS] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblARAPBatchDefaults");
			if (modifiedFields.Count == 0)
				return;
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand(
				@"", conn);
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append(
"update [_etblARAPBatchDefaults] set\n");
			bool bFirst = true;
			foreach (string strField in modifiedFields.FieldNames)
			{
				if (bFirst)
					strSQL.Append(
"	 ");
				else
					strSQL.Append(
"	,");
				// Each modified column is set from a parameter of the same name, for example
				// "iDCModule = @iDCModule".
				strSQL.Append(strField + " = @" + strField + "\n");
				bFirst = false;
			}
			strSQL.Append(@"where ");
			strSQL.Append("idARAPBatchDefaults = @idARAPBatchDefaults\n");
			cmd.CommandText = strSQL.ToString();
			foreach (string strField in modifiedFields.FieldNames)
			{
				if (fields[strField] is DateTime && (DateTime)fields[strField] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + strField, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + strField, fields[strField]);
			}
			// The id parameter is added separately because it is not among the modified fields.
			cmd.Parameters.AddWithValue("@idARAPBatchDefaults", fields[IDARAPBATCHDEFAULTS]);
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// When Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream instead of being executed, so the affected-row check
			// below does not run.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			if (cmd.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row with this id exists any longer.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatchDefaults");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				@"", conn);
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append(
@"delete from [_etblARAPBatchDefaults] where ");
			bool bFirst = true;
			foreach (string strField in readOnlyFields.FieldNames)
			{
				if(!bFirst)
					strSQL.Append(
"\n	 and ");
				strSQL.Append(strField + " = @" + strField + "\n");
				bFirst = false;
			}
			cmd.CommandText = strSQL.ToString();
			foreach (string strField in readOnlyFields.FieldNames)
			{
				// Read-only values are passed as they are, without the NullDate-to-DBNull
				// conversion used by Insert and Update.
				cmd.Parameters.AddWithValue("@" + strField, fields[strField]);
			}
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		[DebuggerStepThrough]
		public static void Delete(int idARAPBatchDefaults)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatchDefaults");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				@"", conn);
			cmd.CommandText = 
@"delete from [_etblARAPBatchDefaults] 
				where idARAPBatchDefaults = @idARAPBatchDefaults ";
			cmd.Parameters.AddWithValue("@idARAPBatchDefaults", idARAPBatchDefaults);
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// The key lives in readOnlyFields rather than in fields, so Insert and Update never write
		/// it as a column.
		/// </summary>
		public int idARAPBatchDefaults
		{
			get { return (int)this.readOnlyFields[IDARAPBATCHDEFAULTS]; }
			set { this.readOnlyFields[IDARAPBATCHDEFAULTS] = value; }
		}

		public int iDCModule
		{
			get { return (int)this.fields[IDCMODULE]; }
			set { this.fields[IDCMODULE] = value; }
		}

		public bool bAutoNumbers
		{
			get { return (bool)this.fields[BAUTONUMBERS]; }
			set { this.fields[BAUTONUMBERS] = value; }
		}

		public int iAutoNumPadLength
		{
			get { return (int)this.fields[IAUTONUMPADLENGTH]; }
			set { this.fields[IAUTONUMPADLENGTH] = value; }
		}

		public string cAutoNumPrefix
		{
			get { return (string)this.fields[CAUTONUMPREFIX]; }
			// A null value is stored as an empty string rather than null, so the getter's cast
			// never yields null for an assigned value.
			set {
				if (value == null)
				{
					this.fields[CAUTONUMPREFIX] = string.Empty;
					return;
				}
				else
				if(value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumPrefix' in table '_etblARAPBatchDefaults' accepts a maximum character length of 25.");
				this.fields[CAUTONUMPREFIX] = value; }
		}

		public bool bAutoRefNumbers
		{
			get { return (bool)this.fields[BAUTOREFNUMBERS]; }
			set { this.fields[BAUTOREFNUMBERS] = value; }
		}

		public int iAutoRefNumPadLength
		{
			get { return (int)this.fields[IAUTOREFNUMPADLENGTH]; }
			set { this.fields[IAUTOREFNUMPADLENGTH] = value; }
		}

		public string cAutoRefNumPrefix
		{
			get { return (string)this.fields[CAUTOREFNUMPREFIX]; }
			set {
				// Applies the same null-to-empty and 25-character rules as cAutoNumPrefix.
				if (value == null)
				{
					this.fields[CAUTOREFNUMPREFIX] = string.Empty;
					return;
				}
				else
				if(value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoRefNumPrefix' in table '_etblARAPBatchDefaults' accepts a maximum character length of 25.");
				this.fields[CAUTOREFNUMPREFIX] = value; }
		}

		/// <summary>
		/// Named by the constructor as the base class's branchIDFieldName.
		/// </summary>
		public int _etblARAPBatchDefaults_iBranchID
		{
			get { return (int)this.fields[_ETBLARAPBATCHDEFAULTS_IBRANCHID]; }
			set { this.fields[_ETBLARAPBATCHDEFAULTS_IBRANCHID] = value; }
		}

		public DateTime _etblARAPBatchDefaults_dCreatedDate
		{
			// A DBNull read from the database is returned as Defaults.NullDate, so callers compare
			// against NullDate rather than DBNull.
			get
			{
				if (this.fields[_ETBLARAPBATCHDEFAULTS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)this.fields[_ETBLARAPBATCHDEFAULTS_DCREATEDDATE];
			}
		}

		public DateTime _etblARAPBatchDefaults_dModifiedDate
		{
			get
			{
				if (this.fields[_ETBLARAPBATCHDEFAULTS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)this.fields[_ETBLARAPBATCHDEFAULTS_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The audit ids and dates have getters only, so their values come from loaded rows or from
		/// the declared defaults.
		/// </summary>
		public int _etblARAPBatchDefaults_iCreatedBranchID
		{
			get { return (int)this.fields[_ETBLARAPBATCHDEFAULTS_ICREATEDBRANCHID]; }
		}

		public int _etblARAPBatchDefaults_iModifiedBranchID
		{
			get { return (int)this.fields[_ETBLARAPBATCHDEFAULTS_IMODIFIEDBRANCHID]; }
		}

		public int _etblARAPBatchDefaults_iCreatedAgentID
		{
			get { return (int)this.fields[_ETBLARAPBATCHDEFAULTS_ICREATEDAGENTID]; }
		}

		public int _etblARAPBatchDefaults_iModifiedAgentID
		{
			get { return (int)this.fields[_ETBLARAPBATCHDEFAULTS_IMODIFIEDAGENTID]; }
		}

		/// <summary>
		/// MemberwiseClone copies only the fieldManager reference, so without the explicit Clone
		/// the copy would share the original's field values. mapFieldManager is then run on the
		/// copy against its own manager.
		/// </summary>
		public override object Clone()
		{
			DBARAPBatchDefaults o = MemberwiseClone() as DBARAPBatchDefaults;
			o.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			o.mapFieldManager();
			return o;
		}
	}
}
