/*
 * Maps one row of the GrpTbl table onto an object whose column values are held by a field manager
 * inherited from RecordWrapperBase. The constructor declares each column with a default, Get loads
 * a single row into those fields, and Insert, Update and Delete write the row back with SQL built
 * from the writable, modified or read-only field sets. GetID, List and Delete(int) are static and
 * work on the table without loading a record. Each command enlists in
 * DatabaseContext.DBTransaction when one is set, so these calls can take part in a caller's
 * transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Auto-generated implementation for table 'GrpTbl'.
	/// </summary>
	internal class DBGrpTbl : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Column names, used both as keys into the field collections and, unchanged, as SQL column
		/// names and parameter names, so each must match the database spelling exactly.
		/// </summary>
		public const string TABLENAME = "GrpTbl";
		public const string IDGRPTBL = "idGrpTbl";
		public const string STGROUP = "StGroup";
		public const string DESCRIPTION = "Description";
		public const string SALESACCLINK = "SalesAccLink";
		public const string COSACCLINK = "COSAccLink";
		public const string STOCKACCLINK = "StockAccLink";
		public const string PURCHASESACCLINK = "PurchasesAccLink";
		public const string SMTRXCOL = "SMtrxCol";
		public const string PMTRXCOL = "PMtrxCol";
		public const string DGRPTBLTIMESTAMP = "dGrpTblTimeStamp";
		public const string BPROMPTSALES = "bPromptSales";
		public const string BPROMPTCOS = "bPromptCOS";
		public const string BPROMPTSTOCK = "bPromptStock";
		public const string BPROMPTPURCHASES = "bPromptPurchases";
		public const string COSTVARIANCEACCLINK = "CostVarianceAccLink";
		public const string BPROMPTCOSTVARIANCE = "bPromptCostVariance";
		public const string STOCKADJUSTACCLINK = "StockAdjustAccLink";
		public const string BPROMPTSTOCKADJUST = "bPromptStockAdjust";
		public const string ISTOCKCOSTVARIANCEACCID = "iStockCostVarianceAccID";
		public const string BPROMPTSTOCKCOSTVARIANCE = "bPromptStockCostVariance";
		public const string IWIPACCID = "iWIPAccID";
		public const string BPROMPTWIP = "bPromptWIP";
		public const string FGROUPGPPERCENT = "fGroupGPPercent";
		public const string GRPTBL_IBRANCHID = "GrpTbl_iBranchID";
		public const string GRPTBL_DCREATEDDATE = "GrpTbl_dCreatedDate";
		public const string GRPTBL_DMODIFIEDDATE = "GrpTbl_dModifiedDate";
		public const string GRPTBL_ICREATEDBRANCHID = "GrpTbl_iCreatedBranchID";
		public const string GRPTBL_IMODIFIEDBRANCHID = "GrpTbl_iModifiedBranchID";
		public const string GRPTBL_ICREATEDAGENTID = "GrpTbl_iCreatedAgentID";
		public const string GRPTBL_IMODIFIEDAGENTID = "GrpTbl_iModifiedAgentID";

		/// <summary>
		/// Declares every column with its default so property getters can cast without a prior
		/// read: ints start at 0, strings at empty, flags at false, dates at Defaults.NullDate, and
		/// fGroupGPPercent at null.
		/// </summary>
		public DBGrpTbl()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating GrpTbl");
			fieldManager.Declare(IDGRPTBL, 0);
			fieldManager.Declare(STGROUP, string.Empty);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			fieldManager.Declare(SALESACCLINK, 0);
			fieldManager.Declare(COSACCLINK, 0);
			fieldManager.Declare(STOCKACCLINK, 0);
			fieldManager.Declare(PURCHASESACCLINK, 0);
			fieldManager.Declare(SMTRXCOL, 0);
			fieldManager.Declare(PMTRXCOL, 0);
			fieldManager.Declare(DGRPTBLTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(BPROMPTSALES, false);
			fieldManager.Declare(BPROMPTCOS, false);
			fieldManager.Declare(BPROMPTSTOCK, false);
			fieldManager.Declare(BPROMPTPURCHASES, false);
			fieldManager.Declare(COSTVARIANCEACCLINK, 0);
			fieldManager.Declare(BPROMPTCOSTVARIANCE, false);
			fieldManager.Declare(STOCKADJUSTACCLINK, 0);
			fieldManager.Declare(BPROMPTSTOCKADJUST, false);
			fieldManager.Declare(ISTOCKCOSTVARIANCEACCID, 0);
			fieldManager.Declare(BPROMPTSTOCKCOSTVARIANCE, false);
			fieldManager.Declare(IWIPACCID, 0);
			fieldManager.Declare(BPROMPTWIP, false);
			// Declared as null rather than 0.0, which is why the fGroupGPPercent getter has to
			// test for null before casting.
			fieldManager.Declare(FGROUPGPPERCENT, null);
			fieldManager.Declare(GRPTBL_IBRANCHID, 0);
			fieldManager.Declare(GRPTBL_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(GRPTBL_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(GRPTBL_ICREATEDBRANCHID, 0);
			fieldManager.Declare(GRPTBL_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(GRPTBL_ICREATEDAGENTID, 0);
			fieldManager.Declare(GRPTBL_IMODIFIEDAGENTID, 0);

			// Declares idGrpTbl a second time with a true flag; the key is afterwards read through
			// readOnlyFields by the idGrpTbl property and by the instance Delete, which builds its
			// where clause from that set.
			fieldManager.Declare(IDGRPTBL, 0, true);

			// These two base fields tell RecordWrapperBase which table this record belongs to and
			// which column carries the branch.
			tableName = TABLENAME;
			branchIDFieldName = GRPTBL_IBRANCHID;
		}

		#region Constructors
		/// <summary>
		/// Rejects key 0 up front, then builds an empty record and loads it; a nonzero key with no
		/// matching row still fails, with the not-found exception thrown by Get(string).
		/// </summary>
		public static DBGrpTbl GetRecord(int idGrpTbl)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating GrpTbl from PK");
			if (idGrpTbl == 0) throw new EvolutionDatabaseException("Cannot instantiate GrpTbl with idGrpTbl == 0");
			var dbgrptbl = new DBGrpTbl();
			dbgrptbl.Get(idGrpTbl);
			return dbgrptbl;
		}

		/// <summary>
		/// Gets the grptbl record from PK.
		/// </summary>
		/// <param name="idGrpTbl">primary key.</param>
		public override void Get(int idGrpTbl)
		{
			string criteria = null;
			criteria = string.Format("\r\n\t\t\t\tidGrpTbl = {0} \r\n\t\t\t", idGrpTbl);
			Get(criteria);
		}

		/// <summary>
		/// Gets the grptbl record.
		/// </summary>
		/// <param name="criteria">Criteria for search of record.</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting GrpTbl");
			var conn = dbConn;
			// The criteria text is appended straight after "where ", so it must be a complete SQL
			// condition on GrpTbl columns.
			var dbcmd = new SqlCommand(@"select top 1 * from [GrpTbl] where ", conn);
			dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Checked before the connection is touched, so a null or empty criteria never opens
			// the connection.
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve GrpTbl record without criteria");
			dbcmd.CommandText += criteria;

			if (conn == null) throw new EvolutionDatabaseException("Record (GrpTbl) cannot be retrieved: database connection has not been initialised.");
			// Only a Closed connection is opened; the connection is left open afterwards for later
			// commands.
			if (conn.State == ConnectionState.Closed) conn.Open();

			if (DatabaseContext.DBTransaction != null) dbcmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow together with "top 1" means that when several rows match, only the first
			// one the server returns is read.
			SqlDataReader dbreader = dbcmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing, because the try/finally below only covers the
			// path where a row exists.
			if (!dbreader.HasRows)
			{
				dbreader.Close();
				throw new EvolutionDatabaseException("GrpTbl record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				dbreader.Read();
				// readFields copies the current reader row into the field collections, replacing
				// the defaults set by the constructor.
				readFields(dbreader);
			}
			finally
			{
				dbreader.Close();
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Shorthand for a lookup with no joins and no ordering; the criteria becomes the where
		/// clause.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from GrpTbl");
			var conn = dbConn;
			var dbcmd = new SqlCommand(
				@"select top 1 idGrpTbl from [GrpTbl] core " + joins
					+ (filters.Length > 0 ? " where " + filters : string.Empty)
					+ (order.Length > 0 ? " order by " + order : string.Empty), conn);
			dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) dbcmd.Transaction = DatabaseContext.DBTransaction;
			result = dbcmd.ExecuteScalar();

			// ExecuteScalar yields null when no row matches, which is reported as -1 rather than
			// an exception; callers must test for -1.
			if (result == null)
			{
				return -1;
			}
			return (int)result;
		}

		/// <summary>
		/// Same as the three-argument List with no ordering.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing GrpTbl");
			var conn = dbConn;
			var dbcmd = new SqlCommand(
				@"select * from [GrpTbl] core " + joins
					+ (filters.Length > 0 ? " where " + filters : string.Empty)
					+ (order.Length > 0 ? " order by " + order : string.Empty), conn);
			dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			var dataAdapter = new SqlDataAdapter();
			var dataTable = new DataTable();
			dataAdapter.SelectCommand = dbcmd;

			if (DatabaseContext.DBTransaction != null) dbcmd.Transaction = DatabaseContext.DBTransaction;
			// No explicit Open here: SqlDataAdapter.Fill opens a closed connection itself and
			// closes it again when done, leaving an already open one open.
			dataAdapter.Fill(dataTable);

			return dataTable;
		}

		/// <summary>
		/// Inserts the current unitialised record into the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into GrpTbl");
			var conn = dbConn;
			var dbcmd = new SqlCommand(@"", conn);
			var sql = new StringBuilder();
			sql.Append("insert into [GrpTbl] (\n");
			bool isFirst = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (isFirst) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(field + "\n");
				isFirst = false;
			}
			sql.Append(")\nvalues (\n");
			isFirst = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (isFirst) sql.Append("\t @"); else sql.Append("\t,@");
				sql.Append(field + "\n");
				isFirst = false;
			}
			// scope_identity returns the identity created by this insert in the current scope, so
			// identities from other statements do not leak into the result.
			sql.Append(")\nselect scope_identity() ");
			dbcmd.CommandText = sql.ToString();
			foreach (string field in writableFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					dbcmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					dbcmd.Parameters.AddWithValue("@" + field, fields[field] ?? DBNull.Value);
			}

			if (conn == null) throw new EvolutionDatabaseException("Record (GrpTbl) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) dbcmd.Transaction = DatabaseContext.DBTransaction;

			dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SCOPE_IDENTITY comes back as a SQL numeric, which ADO.NET returns as a decimal, so
			// Convert.ToInt32 is used instead of a direct cast; the new key goes into rawFields.
			rawFields[IDGRPTBL] = Convert.ToInt32(dbcmd.ExecuteScalar());
		}

		/// <summary>
		/// Updates the changed fields of the current record only if one or more
		/// of the fields has really changed.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating GrpTbl");
			// With nothing modified, no command is built and the connection is never opened.
			if (modifiedFields.Count == 0) return;

			// Takes the connection from DatabaseContext.DBConnection, where the other methods use
			// dbConn.
			var conn = DatabaseContext.DBConnection;
			var dbcmd = new SqlCommand(@"", conn);
			var sql = new StringBuilder();
			sql.Append("update [GrpTbl] set\n");
			bool isFirst = true;
			// For modified fields StGroup then Description this produces "update [GrpTbl] set
			// StGroup = @StGroup, Description = @Description where idGrpTbl = @idGrpTbl", with the
			// same tab and newline layout as Insert.
			foreach (string field in modifiedFields.FieldNames)
			{
				if (isFirst) sql.Append("\t "); else sql.Append("\t,");
				sql.Append(field + " = @" + field + "\n");
				isFirst = false;
			}

			sql.Append("where ");
			sql.Append("idGrpTbl = @idGrpTbl\n");
			dbcmd.CommandText = sql.ToString();

			foreach (string field in modifiedFields.FieldNames)
			{
				// NullDate is sent as SQL NULL as in Insert; other values are passed through as
				// they are.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					dbcmd.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					dbcmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			dbcmd.Parameters.AddWithValue("@idGrpTbl", fields[IDGRPTBL]);

			if (DatabaseContext.DBTransaction != null) dbcmd.Transaction = DatabaseContext.DBTransaction;
			dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// When OutputSqlToStream is set the command is handed to Defaults.AddCommandToStream
			// and not executed here, so the zero-rows check below does not apply.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbcmd);
			else if (dbcmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes the current record.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from GrpTbl");
			var conn = dbConn;
			var dbcmd = new SqlCommand(@"", conn);
			var sql = new StringBuilder();
			sql.Append(@"delete from [GrpTbl] where ");
			bool isFirst = true;
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!isFirst)
				{
					sql.Append("\n\t and ");
				}
				sql.Append(field + " = @" + field + "\n");
				isFirst = false;
			}
			dbcmd.CommandText = sql.ToString();
			// Parameters are added in the same order and with the same names as the conditions
			// built above.
			foreach (string field in readOnlyFields.FieldNames)
			{
				dbcmd.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) dbcmd.Transaction = DatabaseContext.DBTransaction;
			dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, streaming mode records the command without running it, and a run that
			// deletes nothing throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbcmd);
			else if (dbcmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		/// <summary>
		/// Deletes the record which having the primary key supplied.
		/// </summary>
		/// <param name="idGrpTbl">primary key.</param>
		[DebuggerStepThrough]
		public static void Delete(int idGrpTbl)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from GrpTbl");
			var conn = dbConn;
			var dbcmd = new SqlCommand(@"", conn);
			dbcmd.CommandText = "delete from [GrpTbl] \r\n\t\t\t\twhere idGrpTbl = @idGrpTbl ";
			dbcmd.Parameters.AddWithValue("@idGrpTbl", idGrpTbl);

			if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null) dbcmd.Transaction = DatabaseContext.DBTransaction;
			dbcmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(dbcmd);
			else if (dbcmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// idGrpTbl
		/// Primary Key
		/// Database Type: int
		/// </summary>
		public int idGrpTbl
		{
			// The key is kept in readOnlyFields and is not part of the fields written by Update's
			// set clause.
			get { return (int)readOnlyFields[IDGRPTBL]; }
			set { readOnlyFields[IDGRPTBL] = value; }
		}

		/// <summary>
		/// StGroup
		/// Database Type: varchar
		/// </summary>
		public string StGroup
		{
			get { return (string)fields[STGROUP]; }
			// A null value is stored as an empty string; a value longer than 20 characters throws
			// and leaves the old value in place, so 21 characters fail while exactly 20 are
			// accepted.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'StGroup' in table 'GrpTbl' accepts a maximum character length of 20.");
				fields[STGROUP] = value;
			}
		}

		/// <summary>
		/// Description
		/// Database Type: varchar
		/// </summary>
		public string Description
		{
			get { return (string)fields[DESCRIPTION]; }
			// Same rule as StGroup with a limit of 30 characters: null becomes empty and anything
			// longer throws without storing.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'GrpTbl' accepts a maximum character length of 30.");
				fields[DESCRIPTION] = value;
			}
		}

		/// <summary>
		/// SalesAccLink
		/// Database Type: int
		/// </summary>
		public int SalesAccLink
		{
			get { return (int)fields[SALESACCLINK]; }
			set { fields[SALESACCLINK] = value; }
		}

		/// <summary>
		/// COSAccLink
		/// Database Type: int
		/// </summary>
		public int COSAccLink
		{
			get { return (int)fields[COSACCLINK]; }
			set { fields[COSACCLINK] = value; }
		}

		/// <summary>
		/// StockAccLink
		/// Database Type: int
		/// </summary>
		public int StockAccLink
		{
			get { return (int)fields[STOCKACCLINK]; }
			set { fields[STOCKACCLINK] = value; }
		}

		/// <summary>
		/// PurchasesAccLink
		/// Database Type: int
		/// </summary>
		public int PurchasesAccLink
		{
			get { return (int)fields[PURCHASESACCLINK]; }
			set { fields[PURCHASESACCLINK] = value; }
		}

		/// <summary>
		/// SMtrxCol
		/// Database Type: smallint
		/// </summary>
		public int SMtrxCol
		{
			// The column is a smallint but is exposed as int, so assigning a value outside the
			// smallint range is only rejected by the database on write.
			get { return (int)fields[SMTRXCOL]; }
			set { fields[SMTRXCOL] = value; }
		}

		/// <summary>
		/// PMtrxCol
		/// Database Type: smallint
		/// </summary>
		public int PMtrxCol
		{
			get { return (int)fields[PMTRXCOL]; }
			set { fields[PMTRXCOL] = value; }
		}

		/// <summary>
		/// dGrpTblTimeStamp
		/// Database Type: smalldatetime
		/// </summary>
		public DateTime dGrpTblTimeStamp
		{
			// A DBNull read from the database is reported as Defaults.NullDate, the same sentinel
			// that Insert and Update turn back into NULL.
			get { if (fields[DGRPTBLTIMESTAMP] == DBNull.Value) { return Defaults.NullDate; } else { return (DateTime)fields[DGRPTBLTIMESTAMP]; } }
			set { fields[DGRPTBLTIMESTAMP] = value; }
		}

		/// <summary>
		/// bPromptSales
		/// Database Type: bit
		/// </summary>
		public bool bPromptSales
		{
			get { return (bool)fields[BPROMPTSALES]; }
			set { fields[BPROMPTSALES] = value; }
		}

		/// <summary>
		/// bPromptCOS
		/// Database Type: bit
		/// </summary>
		public bool bPromptCOS
		{
			get { return (bool)fields[BPROMPTCOS]; }
			set { fields[BPROMPTCOS] = value; }
		}

		/// <summary>
		/// bPromptStock
		/// Database Type: bit
		/// </summary>
		public bool bPromptStock
		{
			get { return (bool)fields[BPROMPTSTOCK]; }
			set { fields[BPROMPTSTOCK] = value; }
		}

		/// <summary>
		/// bPromptPurchases
		/// Database Type: bit
		/// </summary>
		public bool bPromptPurchases
		{
			get { return (bool)fields[BPROMPTPURCHASES]; }
			set { fields[BPROMPTPURCHASES] = value; }
		}

		/// <summary>
		/// CostVarianceAccLink
		/// Database Type: int
		/// </summary>
		public int CostVarianceAccLink
		{
			get { return (int)fields[COSTVARIANCEACCLINK]; }
			set { fields[COSTVARIANCEACCLINK] = value; }
		}

		/// <summary>
		/// bPromptCostVariance
		/// Database Type: bit
		/// </summary>
		public bool bPromptCostVariance
		{
			get { return (bool)fields[BPROMPTCOSTVARIANCE]; }
			set { fields[BPROMPTCOSTVARIANCE] = value; }
		}

		/// <summary>
		/// StockAdjustAccLink
		/// Database Type: int
		/// </summary>
		public int StockAdjustAccLink
		{
			get { return (int)fields[STOCKADJUSTACCLINK]; }
			set { fields[STOCKADJUSTACCLINK] = value; }
		}

		/// <summary>
		/// bPromptStockAdjust
		/// Database Type: bit
		/// </summary>
		public bool bPromptStockAdjust
		{
			get { return (bool)fields[BPROMPTSTOCKADJUST]; }
			set { fields[BPROMPTSTOCKADJUST] = value; }
		}

		/// <summary>
		/// iStockCostVarianceAccID
		/// Database Type: int
		/// </summary>
		public int iStockCostVarianceAccID
		{
			get { return (int)fields[ISTOCKCOSTVARIANCEACCID]; }
			set { fields[ISTOCKCOSTVARIANCEACCID] = value; }
		}

		/// <summary>
		/// bPromptStockCostVariance
		/// Database Type: bit
		/// </summary>
		public bool bPromptStockCostVariance
		{
			get { return (bool)fields[BPROMPTSTOCKCOSTVARIANCE]; }
			set { fields[BPROMPTSTOCKCOSTVARIANCE] = value; }
		}

		/// <summary>
		/// iWIPAccID
		/// Database Type: int
		/// </summary>
		public int iWIPAccID
		{
			get { return (int)fields[IWIPACCID]; }
			set { fields[IWIPACCID] = value; }
		}

		/// <summary>
		/// bPromptWIP
		/// Database Type: bit
		/// </summary>
		public bool bPromptWIP
		{
			get { return (bool)fields[BPROMPTWIP]; }
			set { fields[BPROMPTWIP] = value; }
		}

		/// <summary>
		/// fGroupGPPercent
		/// Database Type: float
		/// </summary>
		public double fGroupGPPercent
		{
			// Both the declared null default and a database NULL read back as 0.0, so callers
			// cannot tell a missing percentage from a real zero.
			get { if (fields[FGROUPGPPERCENT] == null || fields[FGROUPGPPERCENT] == DBNull.Value) { return default(double); } else { return (double)fields[FGROUPGPPERCENT]; } }
			set { fields[FGROUPGPPERCENT] = value; }
		}

		/// <summary>
		/// GrpTbl_iBranchID
		/// Database Type: int
		/// </summary>
		public int GrpTbl_iBranchID
		{
			// This is the column the constructor names as branchIDFieldName for the base class.
			get { return (int)fields[GRPTBL_IBRANCHID]; }
			set { fields[GRPTBL_IBRANCHID] = value; }
		}

		/// <summary>
		/// GrpTbl_dCreatedDate
		/// Database Type: datetime
		/// </summary>
		public DateTime GrpTbl_dCreatedDate
		{
			// The created and modified audit columns below are getter-only, so their values come
			// only from what Get reads; a NULL date reads as Defaults.NullDate.
			get { if (fields[GRPTBL_DCREATEDDATE] == DBNull.Value) { return Defaults.NullDate; } else { return (DateTime)fields[GRPTBL_DCREATEDDATE]; } }
		}

		/// <summary>
		/// GrpTbl_dModifiedDate
		/// Database Type: datetime
		/// </summary>
		public DateTime GrpTbl_dModifiedDate
		{
			get { if (fields[GRPTBL_DMODIFIEDDATE] == DBNull.Value) { return Defaults.NullDate; } else { return (DateTime)fields[GRPTBL_DMODIFIEDDATE]; } }
		}

		/// <summary>
		/// GrpTbl_iCreatedBranchID
		/// Database Type: int
		/// </summary>
		public int GrpTbl_iCreatedBranchID
		{
			get { return (int)fields[GRPTBL_ICREATEDBRANCHID]; }
		}

		/// <summary>
		/// GrpTbl_iModifiedBranchID
		/// Database Type: int
		/// </summary>
		public int GrpTbl_iModifiedBranchID
		{
			get { return (int)fields[GRPTBL_IMODIFIEDBRANCHID]; }
		}

		/// <summary>
		/// GrpTbl_iCreatedAgentID
		/// Database Type: int
		/// </summary>
		public int GrpTbl_iCreatedAgentID
		{
			get { return (int)fields[GRPTBL_ICREATEDAGENTID]; }
		}

		/// <summary>
		/// GrpTbl_iModifiedAgentID
		/// Database Type: int
		/// </summary>
		public int GrpTbl_iModifiedAgentID
		{
			get { return (int)fields[GRPTBL_IMODIFIEDAGENTID]; }
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// Returns a clone of this object but with all read-only values declared as such.
		/// </summary>
		/// <returns>Cloned Object.</returns>
		public override object Clone()
		{
			var work = MemberwiseClone() as DBGrpTbl;
			work.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			work.mapFieldManager();
			return work;
		}
		#endregion
	}
}
