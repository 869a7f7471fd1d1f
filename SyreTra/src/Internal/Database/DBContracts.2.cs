/*
 * Maps one row of the contracts table onto an object whose column values sit in the field manager
 * inherited from RecordWrapperBase. The constructor declares every column with a default and flags
 * the key, after which GetRecord or Get fills the fields from a single row, GetID and List run
 * free-form queries, and Insert, Update and the two Delete methods write rows back. Each database
 * method takes the shared connection, opens it when it is closed and joins
 * DatabaseContext.DBTransaction when that is set. The typed properties read and write the same
 * field collections the SQL builders use, with null dates carried as Defaults.NullDate in memory
 * and as DBNull in the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	internal class DBContracts : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Column-name constants double as keys into the field collections and as SQL column and
		/// parameter names, so each must match the table's column exactly.
		/// </summary>
		public const string TABLENAME                            = "_rtblContracts";
		public const string IDCONTRACTS                          = "idContracts";
		public const string CCONTRACTNUMBER                      = "cContractNumber";
		public const string IDEBTORID                            = "iDebtorID";
		public const string CCONTRACTNAME                        = "cContractName";
		public const string CCONTRACTREFERENCE                   = "cContractReference";
		public const string DCREATED                             = "dCreated";
		public const string DSTARTDATE                           = "dStartDate";
		public const string DENDDATE                             = "dEndDate";
		public const string IBILLTYPE                            = "iBillType";
		public const string ITIMEUNIT                            = "iTimeUnit";
		public const string FAMOUNT                              = "fAmount";
		public const string BBLOCK                               = "bBlock";
		public const string IINCIDENTTYPEID                      = "iIncidentTypeID";
		public const string BALLOWOVERRIDE                       = "bAllowOverride";
		public const string CINVOICE                             = "cInvoice";
		public const string IUNITSUSED                           = "iUnitsUsed";
		public const string IRECURRTRANSID                       = "iRecurrTransID";
		public const string BEXTENDENDDATE                       = "bExtendEndDate";
		/// <summary>
		/// Branch and audit columns; apart from the branch ID, their properties below are get-only,
		/// so these values come only from reads.
		/// </summary>
		public const string _RTBLCONTRACTS_IBRANCHID             = "_rtblContracts_iBranchID";
		public const string _RTBLCONTRACTS_DCREATEDDATE          = "_rtblContracts_dCreatedDate";
		public const string _RTBLCONTRACTS_DMODIFIEDDATE         = "_rtblContracts_dModifiedDate";
		public const string _RTBLCONTRACTS_ICREATEDBRANCHID      = "_rtblContracts_iCreatedBranchID";
		public const string _RTBLCONTRACTS_IMODIFIEDBRANCHID     = "_rtblContracts_iModifiedBranchID";
		public const string _RTBLCONTRACTS_ICREATEDAGENTID       = "_rtblContracts_iCreatedAgentID";
		public const string _RTBLCONTRACTS_IMODIFIEDAGENTID      = "_rtblContracts_iModifiedAgentID";
		/// <summary>
		/// Declares each column with its in-memory default: 0 for numbers, empty strings, false,
		/// and Defaults.NullDate for dates. It then sets the table and branch field names that the
		/// base class and the SQL builders use.
		/// </summary>
		public DBContracts() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Contracts");
			fieldManager.Declare(IDCONTRACTS, 0);
			fieldManager.Declare(CCONTRACTNUMBER, string.Empty);
			fieldManager.Declare(IDEBTORID, 0);
			fieldManager.Declare(CCONTRACTNAME, string.Empty);
			fieldManager.Declare(CCONTRACTREFERENCE, string.Empty);
			fieldManager.Declare(DCREATED, Defaults.NullDate);
			fieldManager.Declare(DSTARTDATE, Defaults.NullDate);
			fieldManager.Declare(DENDDATE, Defaults.NullDate);
			fieldManager.Declare(IBILLTYPE, 0);
			fieldManager.Declare(ITIMEUNIT, 0);
			fieldManager.Declare(FAMOUNT, 0.0);
			fieldManager.Declare(BBLOCK, false);
			fieldManager.Declare(IINCIDENTTYPEID, 0);
			fieldManager.Declare(BALLOWOVERRIDE, false);
			fieldManager.Declare(CINVOICE, string.Empty);
			fieldManager.Declare(IUNITSUSED, 0);
			fieldManager.Declare(IRECURRTRANSID, 0);
			fieldManager.Declare(BEXTENDENDDATE, false);
			fieldManager.Declare(_RTBLCONTRACTS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLCONTRACTS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCONTRACTS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLCONTRACTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCONTRACTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLCONTRACTS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLCONTRACTS_IMODIFIEDAGENTID, 0);
			// The key is declared a second time with the flag; idContracts and the instance Delete
			// reach it through readOnlyFields.
			fieldManager.Declare(IDCONTRACTS, 0, true); /* (PK) */
			tableName = TABLENAME;
			branchIDFieldName = _RTBLCONTRACTS_IBRANCHID;
		}
		/// <summary>
		/// Rejects 0 before any query is built, so a default-constructed ID never reaches the
		/// database; any other value either fills the new record or makes Get throw.
		/// </summary>
		public static DBContracts GetRecord(int idContracts)
		{
			DBContracts _DBContracts;
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating Contracts from PK");
			if (idContracts == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate Contracts with idContracts == 0");
			}
			_DBContracts = new DBContracts();
			_DBContracts.Get(idContracts);
			return _DBContracts;
		}
		public override void Get(int idContracts)
		{
			string criteria;
			// For 42 this yields a predicate equal to "idContracts = 42" padded with whitespace;
			// the not-found message trims that padding.
			criteria = string.Format("\r\n\t\t\t\tidContracts = {0} \r\n\t\t\t", idContracts);
			Get(criteria);
		}
		/// <summary>
		/// The criteria string is pasted verbatim after "where", so it must be a complete SQL
		/// predicate written with this table's column names.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting " + tableName);
			SqlConnection conn = dbConn;
			// Because of "top 1", a predicate that matches several rows loads whichever row the
			// server returns first, as no order is given.
			SqlCommand command = new SqlCommand(@"select top 1 * from [" + tableName + "] where ", conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Empty or null criteria would leave the statement ending in "where", so this throws
			// before the connection is touched.
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve " + tableName + " record without criteria");
			}
			command.CommandText += criteria;
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (" + tableName + ") cannot be retrieved: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// SingleRow asks the provider for at most one row, matching the "top 1" in the
			// statement.
			SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing because an open reader blocks further commands
			// on the same connection.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("Contracts record with '{0}' was not found.", criteria.Trim());
			}
			// readFields copies the current reader row into the fields; the finally block closes
			// the reader even when that copy fails.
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
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from " + TABLENAME);
			SqlConnection conn =  dbConn;
			SqlCommand command = new SqlCommand(@"select top 1 idContracts from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object result = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			result = command.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, and that case is reported as -1
			// rather than throwing.
			if (result == null)
				return -1;
			else
				return (int)result;
		}
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing " + TABLENAME);
			SqlConnection conn =  dbConn;
			SqlCommand command = new SqlCommand(@"select * from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable result = new DataTable();
			adapter.SelectCommand = command;
			if(DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			adapter.Fill(result);
			return result;
		}
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into " + tableName);
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [" + tableName + "] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(field + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(field + "\n");
				first = false;
			}
			// scope_identity returns the identity value created by this insert in this scope. It
			// comes back as a decimal, hence the Convert.ToInt32 below.
			sql.Append(")\nselect scope_identity() ");
			command.CommandText = sql.ToString();
			// A date still equal to Defaults.NullDate is sent as DBNull so the column is stored as
			// NULL rather than as that placeholder date; every other value is sent as it is held.
			foreach (string field in writableFields.FieldNames)
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + field, fields[field]);
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (" + tableName + ") cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The new key is written through rawFields directly, so after a successful insert the
			// object refers to the row it created.
			rawFields[IDCONTRACTS] = Convert.ToInt32(command.ExecuteScalar());
		}
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating " + tableName);
			if (modifiedFields.Count == 0)
				return;
			// This method takes its connection from DatabaseContext.DBConnection, whereas the
			// others use dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [" + TABLENAME + "] set\n");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			sql.Append(@"where ");
			// Only the key is matched, so the statement changes at most one row.
			sql.Append("idContracts = @idContracts\n");
			command.CommandText = sql.ToString();
			foreach (string field in modifiedFields.FieldNames)
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + field, fields[field]);
			// The key is added after the loop as its own parameter, so it is bound even when it is
			// not among the modified fields.
			command.Parameters.AddWithValue("@idContracts", fields[IDCONTRACTS]);
			if(DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// When SQL output is on, the command goes to the stream and is not run, so the
			// row-count check below is skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
				if(command.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + tableName);
			SqlConnection conn = dbConn;
			SqlCommand command = new SqlCommand(string.Empty, conn);
			StringBuilder sql = new StringBuilder();
			sql.Append(@"delete from [" + tableName + @"] where ");
			bool first = true;
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first) sql.Append("\n\t and ");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			command.CommandText = sql.ToString();
			foreach (string field in readOnlyFields.FieldNames)
				command.Parameters.AddWithValue("@" + field, fields[field]);
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
				if(command.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		[DebuggerStepThrough]
		public static void Delete(int idContracts)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from " + TABLENAME);
			SqlConnection conn =  dbConn;
			SqlCommand command = new SqlCommand(string.Empty, conn);
			command.CommandText = "delete from [" + TABLENAME + "] \r\n\t\t\t\twhere idContracts = @idContracts ";
			command.Parameters.AddWithValue("@idContracts", idContracts);
			if(conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if(DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, streaming the SQL replaces running it, and when it does run, zero
			// affected rows throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
				if(command.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		/// <summary>
		/// The key is held in readOnlyFields, which the instance Delete uses as its match, so
		/// changing it here changes which row that Delete targets.
		/// </summary>
		public int idContracts
		{
			get { return (int)readOnlyFields[IDCONTRACTS]; }
			set { readOnlyFields[IDCONTRACTS] = value; }
		}
		public string cContractNumber
		{
			get { return (string)fields[CCONTRACTNUMBER]; }
			// Null is stored as an empty string. A value over 50 characters throws before the
			// assignment, so the field keeps its previous value; a 51-character number fails and a
			// 50-character one is stored.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cContractNumber' in table '_rtblContracts' accepts a maximum character length of 50.");
				}
				fields[CCONTRACTNUMBER] = value;
			}
		}
		public int iDebtorID
		{
			get { return (int)fields[IDEBTORID]; }
			set { fields[IDEBTORID] = value; }
		}
		public string cContractName
		{
			get { return (string)fields[CCONTRACTNAME]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cContractName' in table '_rtblContracts' accepts a maximum character length of 50.");
				}
				fields[CCONTRACTNAME] = value;
			}
		}
		public string cContractReference
		{
			get { return (string)fields[CCONTRACTREFERENCE]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cContractReference' in table '_rtblContracts' accepts a maximum character length of 50.");
				}
				fields[CCONTRACTREFERENCE] = value;
			}
		}
		public System.DateTime dCreated
		{
			// A DBNull read from the database is returned as Defaults.NullDate; the setter stores
			// the value as given, and Insert and Update turn NullDate back into DBNull.
			get { return fields[DCREATED] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)fields[DCREATED]; }
			set { fields[DCREATED] = value; }
		}
		public System.DateTime dStartDate
		{
			get { return fields[DSTARTDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)fields[DSTARTDATE]; }
			set { fields[DSTARTDATE] = value; }
		}
		public System.DateTime dEndDate
		{
			get { return fields[DENDDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)fields[DENDDATE]; }
			set { fields[DENDDATE] = value; }
		}
		public int iBillType
		{
			get { return (int)fields[IBILLTYPE]; }
			set { fields[IBILLTYPE] = value; }
		}
		public int iTimeUnit
		{
			get { return (int)fields[ITIMEUNIT]; }
			set { fields[ITIMEUNIT] = value; }
		}
		/// <summary>
		/// Held as double; the cast fails if the field holds any other boxed numeric type.
		/// </summary>
		public double fAmount
		{
			get { return (double)fields[FAMOUNT]; }
			set { fields[FAMOUNT] = value; }
		}
		public bool bBlock
		{
			get { return (bool)fields[BBLOCK]; }
			set { fields[BBLOCK] = value; }
		}
		public int iIncidentTypeID
		{
			get { return (int)fields[IINCIDENTTYPEID]; }
			set { fields[IINCIDENTTYPEID] = value; }
		}
		public bool bAllowOverride
		{
			get { return (bool)fields[BALLOWOVERRIDE]; }
			set { fields[BALLOWOVERRIDE] = value; }
		}
		public string cInvoice
		{
			get { return (string)fields[CINVOICE]; }
			// Same null and length handling as the other string properties, but this column
			// accepts at most 30 characters.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 30)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvoice' in table '_rtblContracts' accepts a maximum character length of 30.");
				}
				fields[CINVOICE] = value;
			}
		}
		public int iUnitsUsed
		{
			get { return (int)fields[IUNITSUSED]; }
			set { fields[IUNITSUSED] = value; }
		}
		public int iRecurrTransID
		{
			get { return (int)fields[IRECURRTRANSID]; }
			set { fields[IRECURRTRANSID] = value; }
		}
		public bool bExtendEndDate
		{
			get { return (bool)fields[BEXTENDENDDATE]; }
			set { fields[BEXTENDENDDATE] = value; }
		}
		public int _rtblContracts_iBranchID
		{
			get { return (int)fields[_RTBLCONTRACTS_IBRANCHID]; }
			set { fields[_RTBLCONTRACTS_IBRANCHID] = value; }
		}
		/// <summary>
		/// The audit properties from here on have getters only, so their values are never written
		/// back by this class.
		/// </summary>
		public System.DateTime _rtblContracts_dCreatedDate
		{
			get { return fields[_RTBLCONTRACTS_DCREATEDDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)fields[_RTBLCONTRACTS_DCREATEDDATE]; }
		}
		public System.DateTime _rtblContracts_dModifiedDate
		{
			get { return fields[_RTBLCONTRACTS_DMODIFIEDDATE] == System.DBNull.Value ? Defaults.NullDate : (System.DateTime)fields[_RTBLCONTRACTS_DMODIFIEDDATE]; }
		}
		public int _rtblContracts_iCreatedBranchID
		{
			get { return (int)fields[_RTBLCONTRACTS_ICREATEDBRANCHID]; }
		}
		public int _rtblContracts_iModifiedBranchID
		{
			get { return (int)fields[_RTBLCONTRACTS_IMODIFIEDBRANCHID]; }
		}
		public int _rtblContracts_iCreatedAgentID
		{
			get { return (int)fields[_RTBLCONTRACTS_ICREATEDAGENTID]; }
		}
		public int _rtblContracts_iModifiedAgentID
		{
			get { return (int)fields[_RTBLCONTRACTS_IMODIFIEDAGENTID]; }
		}
		/// <summary>
		/// MemberwiseClone copies the field manager reference along with everything else, so the
		/// clone gets its own copy of the manager before mapFieldManager is called on it. That call
		/// must follow the assignment so the clone works with the new manager, and edits to the
		/// clone then leave the original's fields untouched.
		/// </summary>
		public override object Clone()
		{
			DBContracts cloned = MemberwiseClone() as DBContracts;
			cloned.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			cloned.mapFieldManager();
			return cloned;
		}
	}
}
