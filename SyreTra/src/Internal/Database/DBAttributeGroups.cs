/*
 * Wraps one row of the _etblAttributeGroups table as an object and offers static helpers to find
 * an ID, list rows and delete by key. The constructor registers every column with a default value
 * and marks idAttributeGroup as the key. Get loads a single row by a criteria string, while
 * Insert, Update and Delete build their SQL from the writable, modified and read-only field
 * collections. Each method that talks to the database opens the connection if closed, joins
 * DatabaseContext.DBTransaction when one is set and applies DatabaseContext.DefaultCommandTimeout.
 * Update and both Delete forms hand the command to Defaults.AddCommandToStream instead of running
 * it when Defaults.OutputSqlToStream is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// The constant names below serve both as keys into the inherited field collections and as
	/// column names pasted into SQL, so each must match its table column exactly.
	/// </summary>
	internal class DBAttributeGroups: RecordWrapperBase, ICacheable
	{
        /// <summary>
        /// Defaults are zero for integer columns, an empty string for text and Defaults.NullDate
        /// for dates; Insert and Update turn a NullDate value into a database NULL, so a date left
        /// unset is stored as NULL.
        /// </summary>
        public DBAttributeGroups(): base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeGroups");

			//build the database field manager object			
			this.fieldManager.Declare(DBAttributeGroups.IDATTRIBUTEGROUP, 0);
			this.fieldManager.Declare(DBAttributeGroups.CGROUPCODE, string.Empty);
			this.fieldManager.Declare(DBAttributeGroups.CGROUPDESCRIPTION, string.Empty);
			this.fieldManager.Declare(DBAttributeGroups.IMODULETYPE, 0);
			this.fieldManager.Declare(DBAttributeGroups._ETBLATTRIBUTEGROUPS_IBRANCHID, 0);
			this.fieldManager.Declare(DBAttributeGroups._ETBLATTRIBUTEGROUPS_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(DBAttributeGroups._ETBLATTRIBUTEGROUPS_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(DBAttributeGroups._ETBLATTRIBUTEGROUPS_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(DBAttributeGroups._ETBLATTRIBUTEGROUPS_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(DBAttributeGroups._ETBLATTRIBUTEGROUPS_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(DBAttributeGroups._ETBLATTRIBUTEGROUPS_IMODIFIEDAGENTID, 0);

			//set primary key
			this.fieldManager.Declare(DBAttributeGroups.IDATTRIBUTEGROUP, 0, true);

			//the name of the database table this class represents is _etblAttributeGroups
			this.tableName = TABLENAME;
			// Records which column holds the branch ID; the value is the same column name declared
			// above.
			this.branchIDFieldName = _ETBLATTRIBUTEGROUPS_IBRANCHID;
        }

		/// <summary>
		/// An ID of zero is rejected before any query runs; any other ID with no matching row makes
		/// Get throw, so a returned object always holds a loaded row.
		/// </summary>
		public static DBAttributeGroups GetRecord(int idAttributeGroup)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AttributeGroups from PK");

			if (idAttributeGroup == 0) throw new EvolutionDatabaseException("Cannot instantiate AttributeGroups with idAttributeGroup == 0");

			DBAttributeGroups _DBAttributeGroups = new DBAttributeGroups();
			_DBAttributeGroups.Get(idAttributeGroup);

			return _DBAttributeGroups;
		}

		/// <summary>
		/// The ID is formatted as an int, so GetRecord(5) produces the criteria "idAttributeGroup =
		/// 5" with surrounding whitespace, and the string overload does the rest.
		/// </summary>
		public override void Get(int idAttributeGroup)
		{
			string Criteria = null;

			Criteria = string.Format(@"
				idAttributeGroup = {0} 
			", idAttributeGroup);

			Get(Criteria);
		}

		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblAttributeGroups");
			SqlConnection Conn = RecordWrapperBase.dbConn;
			// The criteria text is appended directly after "where ", so it must be a complete SQL
			// condition; with "top 1" and no ORDER BY, a condition matching several rows loads
			// whichever row the server returns first.
			SqlCommand Cmd = new SqlCommand("select top 1 * from [_etblAttributeGroups] where ", Conn);
			Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria would leave the statement ending in "where", so it is
			// rejected here before the text is appended.
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _etblAttributeGroups record without criteria");
			Cmd.CommandText += criteria;

			if (Conn == null) throw new EvolutionDatabaseException("Record (_etblAttributeGroups) cannot be retrieved: database connection has not been initialised.");
			if (Conn.State == ConnectionState.Closed) Conn.Open();
			if (DatabaseContext.DBTransaction != null) Cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader dataReader = Cmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the connection is not left holding an open
			// reader when the record is missing.
			if (!dataReader.HasRows)
			{
				dataReader.Close();
				throw new EvolutionDatabaseException("AttributeGroups record with '{0}' was not found.", criteria.Trim());
			}
			else
			{
				// The finally block closes the reader even if readFields throws part way through
				// copying the columns.
				try
				{
					dataReader.Read();
					readFields(dataReader);
				}
				finally
				{
					dataReader.Close();
				}
			}
		}

		/// <summary>
		/// Uses no joins and no ordering, so the criteria become the whole WHERE clause.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// The table is aliased as core so joined tables and filters can qualify columns as
		/// core.column; empty filters or order leave their clause out, e.g. filters "cGroupCode =
		/// 'A'" gives "select top 1 idAttributeGroup from [_etblAttributeGroups] core  where
		/// cGroupCode = 'A'". Passing null for any argument throws on .Length.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblAttributeGroups");
			SqlConnection Conn = RecordWrapperBase.dbConn;
			SqlCommand Cmd = new SqlCommand(
				"select top 1 idAttributeGroup from [_etblAttributeGroups] core " + joins
					+ (filters.Length > 0 ? " where " + filters : string.Empty)
					+ (order.Length > 0 ? " order by " + order : string.Empty), Conn);
			Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object value = null;
			if (Conn.State == ConnectionState.Closed) Conn.Open();
			if (DatabaseContext.DBTransaction != null) Cmd.Transaction = DatabaseContext.DBTransaction;
			value = Cmd.ExecuteScalar();

			// ExecuteScalar returns null when the query yields no rows, so -1 signals that nothing
			// matched.
			if (value == null)
			{
				return -1;
			}
			else
			{
				return (int)value;
			}
		}

		/// <summary>
		/// Same as the three-argument form with no ORDER BY clause.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Builds the query the same way as GetID but returns every matching column and row. The
		/// connection is not opened here; SqlDataAdapter.Fill opens a closed connection itself and
		/// closes it again afterwards.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblAttributeGroups");
			SqlConnection Conn = RecordWrapperBase.dbConn;
			SqlCommand Cmd = new SqlCommand("select * from [_etblAttributeGroups] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), Conn);
			Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
			DataTable retVal = new DataTable();
			sqlDataAdapter.SelectCommand = Cmd;
			if (DatabaseContext.DBTransaction != null) Cmd.Transaction = DatabaseContext.DBTransaction;
			sqlDataAdapter.Fill(retVal);
			return retVal;
		}

		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblAttributeGroups");
			SqlConnection Conn = RecordWrapperBase.dbConn;
			SqlCommand Cmd = new SqlCommand(string.Empty, Conn);

			//build the insert query
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_etblAttributeGroups] (\n");

			bool appendComma = false;
			foreach (string fieldname in this.writableFields.FieldNames)
			{
				if (appendComma)
					sql.Append("\t,");
				else
					sql.Append("\t ");
				sql.Append(fieldname + "\n");
				appendComma = true;
			}
			sql.Append(")\nvalues (\n");

			appendComma = false;
			foreach (string fieldname in this.writableFields.FieldNames)
			{
				if (appendComma)
					sql.Append("\t,@");
				else
					sql.Append("\t @");
				sql.Append(fieldname + "\n");
				appendComma = true;
			}
			sql.Append(")\nselect scope_identity() ");
			Cmd.CommandText = sql.ToString();

			foreach (string fieldname in this.writableFields.FieldNames)
			{
				// A date still equal to Defaults.NullDate is sent as DBNull so the column is
				// stored as NULL rather than as that sentinel date.
				if ((this.fields[fieldname] is System.DateTime) && (System.DateTime)this.fields[fieldname] == Defaults.NullDate)
					Cmd.Parameters.AddWithValue("@" + fieldname, DBNull.Value);
				else
					Cmd.Parameters.AddWithValue("@" + fieldname, this.fields[fieldname]);
			}

			if (Conn == null) throw new EvolutionDatabaseException("Record (_etblAttributeGroups) cannot be inserted: database connection has not been initialised.");
			if (Conn.State == ConnectionState.Closed) Conn.Open();
			if (DatabaseContext.DBTransaction != null) Cmd.Transaction = DatabaseContext.DBTransaction;
			Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity returns a decimal, hence Convert.ToInt32; writing it into rawFields
			// makes the new key visible through idAttributeGroup on this same object.
			this.rawFields[DBAttributeGroups.IDATTRIBUTEGROUP] = Convert.ToInt32(Cmd.ExecuteScalar());
		}

		/// <summary>
		/// Only columns in modifiedFields are written, and the row is chosen by its current
		/// idAttributeGroup value.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblAttributeGroups");

			// With nothing modified the method returns before any connection or command is used,
			// so an unchanged record costs no database round trip.
			if (this.modifiedFields.Count == 0) return;

			SqlConnection Conn = DatabaseContext.DBConnection;
			SqlCommand Cmd = new SqlCommand(string.Empty, Conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_etblAttributeGroups] set\n");

			bool appendComma = false;
			foreach (string fieldname in this.modifiedFields.FieldNames)
			{
				if (appendComma)
					sql.Append("\t,");				
				else
					sql.Append("\t ");
				sql.Append(fieldname + " = @" + fieldname + "\n");
				appendComma = true;
			}

			// append the primary keys//
			sql.Append("where ");
			
			sql.Append("idAttributeGroup = @idAttributeGroup\n");
			
			Cmd.CommandText = sql.ToString();

			foreach (string fieldname in this.modifiedFields.FieldNames)
			{
				// Same NullDate-to-NULL rule as Insert, so a cleared date is written back as NULL.
				if ((this.fields[fieldname] is System.DateTime) && (System.DateTime)this.fields[fieldname] == Defaults.NullDate)
					Cmd.Parameters.AddWithValue("@" + fieldname, DBNull.Value);
				else
					Cmd.Parameters.AddWithValue("@" + fieldname, this.fields[fieldname]);
			}

			// The key parameter is added after the SET parameters because the WHERE clause refers
			// to it separately from the modified columns.
			Cmd.Parameters.AddWithValue("@idAttributeGroup", this.fields[DBAttributeGroups.IDATTRIBUTEGROUP]);			

			if (DatabaseContext.DBTransaction != null) Cmd.Transaction = DatabaseContext.DBTransaction;
			Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (Conn.State == ConnectionState.Closed) Conn.Open();
			// When output to the stream is on, the command is not executed, so the zero-rows check
			// below is skipped too.
			if (Defaults.OutputSqlToStream) 
				Defaults.AddCommandToStream(Cmd); 
			else if (Cmd.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row carried this idAttributeGroup when the update
				// ran, and this is reported as an error rather than ignored.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeGroups");
			SqlConnection Conn = RecordWrapperBase.dbConn;
			SqlCommand Cmd = new SqlCommand(string.Empty, Conn);

			// create the query
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_etblAttributeGroups] where ");

			bool firstround = true;
			foreach (string fieldname in this.readOnlyFields.FieldNames)
			{
				if (!firstround)
					sql.Append("\n\t and ");
				sql.Append(fieldname + " = @" + fieldname + "\n");
				firstround = false;
			}

			Cmd.CommandText = sql.ToString();
			foreach (string fieldname in this.readOnlyFields.FieldNames)
			{
				Cmd.Parameters.AddWithValue("@" + fieldname, this.fields[fieldname]);
			}
			if (Conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (Conn.State == ConnectionState.Closed) Conn.Open();
			if (DatabaseContext.DBTransaction != null) Cmd.Transaction = DatabaseContext.DBTransaction;
			Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) 
				Defaults.AddCommandToStream(Cmd);
			else if (Cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes by key without loading the record first; unlike GetRecord, an ID of zero is not
		/// rejected and simply reaches the zero-rows check.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idAttributeGroup)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblAttributeGroups");
			SqlConnection Conn = RecordWrapperBase.dbConn;
			SqlCommand Cmd = new SqlCommand(string.Empty, Conn);

			Cmd.CommandText = @"delete from [_etblAttributeGroups] 
				where idAttributeGroup = @idAttributeGroup ";
			Cmd.Parameters.AddWithValue("@idAttributeGroup", idAttributeGroup);
			if (Conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (Conn.State == ConnectionState.Closed) Conn.Open();
			if (DatabaseContext.DBTransaction != null) Cmd.Transaction = DatabaseContext.DBTransaction;
			Cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) 
				Defaults.AddCommandToStream(Cmd);
			else if (Cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Table and column names used when building SQL text and as keys into the field
		/// collections.
		/// </summary>
		public const string TABLENAME = "_etblAttributeGroups";
		public const string IDATTRIBUTEGROUP = "idAttributeGroup";
		public const string CGROUPCODE = "cGroupCode";
		public const string CGROUPDESCRIPTION = "cGroupDescription";
		public const string IMODULETYPE = "iModuleType";
		public const string _ETBLATTRIBUTEGROUPS_IBRANCHID = "_etblAttributeGroups_iBranchID";
		public const string _ETBLATTRIBUTEGROUPS_DCREATEDDATE = "_etblAttributeGroups_dCreatedDate";
		public const string _ETBLATTRIBUTEGROUPS_DMODIFIEDDATE = "_etblAttributeGroups_dModifiedDate";
		public const string _ETBLATTRIBUTEGROUPS_ICREATEDBRANCHID = "_etblAttributeGroups_iCreatedBranchID";
		public const string _ETBLATTRIBUTEGROUPS_IMODIFIEDBRANCHID = "_etblAttributeGroups_iModifiedBranchID";
		public const string _ETBLATTRIBUTEGROUPS_ICREATEDAGENTID = "_etblAttributeGroups_iCreatedAgentID";
		public const string _ETBLATTRIBUTEGROUPS_IMODIFIEDAGENTID = "_etblAttributeGroups_iModifiedAgentID";

		/// <summary>
		/// The key is kept in readOnlyFields rather than fields, which is also the collection
		/// Delete uses to build its WHERE clause.
		/// </summary>
		public int idAttributeGroup
		{
			get
			{
				return (int)this.readOnlyFields[DBAttributeGroups.IDATTRIBUTEGROUP];
			}
			set
			{
				this.readOnlyFields[DBAttributeGroups.IDATTRIBUTEGROUP] = value;
			}
		}
		
		/// <summary>
		/// A null value is stored as an empty string; a value longer than 50 characters throws and
		/// leaves the previous value in place.
		/// </summary>
		public string cGroupCode
		{
			get
			{
				return (string)this.fields[DBAttributeGroups.CGROUPCODE];
			}
			set
			{
				if (value == null)
				{
					this.fields[DBAttributeGroups.CGROUPCODE] = string.Empty;
					return;
				}
				else if 
					 (value.Length > 50) throw new EvolutionDatabaseException(
						 "Property value could not be set. Database field 'cGroupCode' in table '_etblAttributeGroups' accepts a maximum character length of 50.");
				this.fields[DBAttributeGroups.CGROUPCODE] = value;
			}
		}
		
		/// <summary>
		/// Same rules as cGroupCode but with a 100-character limit: null becomes empty, and longer
		/// text throws without changing the stored value.
		/// </summary>
		public string cGroupDescription
		{
			get
			{
				return (string)this.fields[DBAttributeGroups.CGROUPDESCRIPTION];
			}
			set
			{
				if (value == null)
				{
					this.fields[DBAttributeGroups.CGROUPDESCRIPTION] = string.Empty;
					return;
				}
				else if 
					 (value.Length > 100) throw new EvolutionDatabaseException(
						 "Property value could not be set. Database field 'cGroupDescription' in table '_etblAttributeGroups' accepts a maximum character length of 100.");
				this.fields[DBAttributeGroups.CGROUPDESCRIPTION] = value;
			}
		}
		
		public int iModuleType
		{
			get
			{
				return (int)this.fields[DBAttributeGroups.IMODULETYPE];
			}
			set
			{
				this.fields[DBAttributeGroups.IMODULETYPE] = value;
			}
		}
		
		public int _etblAttributeGroups_iBranchID
		{
			get
			{
				return (int)this.fields[DBAttributeGroups._ETBLATTRIBUTEGROUPS_IBRANCHID];
			}
			set
			{
				this.fields[DBAttributeGroups._ETBLATTRIBUTEGROUPS_IBRANCHID] = value;
			}
		}
		
		/// <summary>
		/// A DBNull stored for this column comes back as Defaults.NullDate, so callers see the same
		/// sentinel that Insert and Update send as NULL; there is no setter.
		/// </summary>
		public DateTime _etblAttributeGroups_dCreatedDate
		{
			get
			{
				if (this.fields[DBAttributeGroups._ETBLATTRIBUTEGROUPS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)this.fields[DBAttributeGroups._ETBLATTRIBUTEGROUPS_DCREATEDDATE];
			}
		}
		
		/// <summary>
		/// Same DBNull-to-NullDate mapping as the created date, and likewise read-only.
		/// </summary>
		public DateTime _etblAttributeGroups_dModifiedDate
		{
			get
			{
				if (this.fields[DBAttributeGroups._ETBLATTRIBUTEGROUPS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)this.fields[DBAttributeGroups._ETBLATTRIBUTEGROUPS_DMODIFIEDDATE];
			}
		}
		
		/// <summary>
		/// The audit branch and agent IDs only have getters, so they keep the default of 0 unless a
		/// loaded row supplies a value.
		/// </summary>
		public int _etblAttributeGroups_iCreatedBranchID
		{
			get
			{
				return (int)this.fields[DBAttributeGroups._ETBLATTRIBUTEGROUPS_ICREATEDBRANCHID];
			}
		}
		
		public int _etblAttributeGroups_iModifiedBranchID
		{
			get
			{
				return (int)this.fields[DBAttributeGroups._ETBLATTRIBUTEGROUPS_IMODIFIEDBRANCHID];
			}
		}
		
		public int _etblAttributeGroups_iCreatedAgentID
		{
			get
			{
				return (int)this.fields[DBAttributeGroups._ETBLATTRIBUTEGROUPS_ICREATEDAGENTID];
			}
		}
		
		public int _etblAttributeGroups_iModifiedAgentID
		{
			get
			{
				return (int)this.fields[DBAttributeGroups._ETBLATTRIBUTEGROUPS_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// MemberwiseClone alone would leave the copy and the original referring to the same
		/// fieldManager; the manager is cloned and mapFieldManager is then called on the copy with
		/// its own manager in place.
		/// </summary>
		public override object Clone()
		{
			// get a shallow-copy of this objec			
			DBAttributeGroups ret = this.MemberwiseClone() as DBAttributeGroups;
			ret.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			ret.mapFieldManager();
			return ret;
		}
	}
}
