/*
 * Maps single rows of the GrpTbl table onto a record object whose column values live in field
 * collections inherited from RecordWrapperBase, with defaults set in the constructor. GetRecord
 * and Get load one row from a criteria string appended after "where". GetID and List run ad hoc
 * selects built from caller-supplied join, filter and order fragments. Insert, Update and the
 * instance Delete build parameterised SQL from the writable, modified and read-only field sets.
 * All four write methods open a closed connection, enlist in DatabaseContext.DBTransaction when
 * one is set, and apply the default command timeout; Update and both Delete methods hand the
 * command to Defaults.AddCommandToStream instead of executing it when Defaults.OutputSqlToStream
 * is set.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	using System.Diagnostics;

	internal class DBGrpTbl : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Table name used in every statement, always wrapped in square brackets.
		/// </summary>
		public const string TABLENAME = "GrpTbl";
		/// <summary>
		/// Primary key column; the constructor declares it a second time with a read-only flag, and
		/// Get(int), Update and the static Delete name it directly in their SQL.
		/// </summary>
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

		/// <summary>
		/// Columns carrying the table prefix; the properties for the created and modified columns
		/// have getters only, so these values reach the object only through reads.
		/// </summary>
		public const string GRPTBL_IBRANCHID = "GrpTbl_iBranchID";
		public const string GRPTBL_DCREATEDDATE = "GrpTbl_dCreatedDate";
		public const string GRPTBL_DMODIFIEDDATE = "GrpTbl_dModifiedDate";
		public const string GRPTBL_ICREATEDBRANCHID = "GrpTbl_iCreatedBranchID";
		public const string GRPTBL_IMODIFIEDBRANCHID = "GrpTbl_iModifiedBranchID";
		public const string GRPTBL_ICREATEDAGENTID = "GrpTbl_iCreatedAgentID";
		public const string GRPTBL_IMODIFIEDAGENTID = "GrpTbl_iModifiedAgentID";
			
		/// <summary>
		/// Each Declare call's default also fixes the boxed type that the matching property casts
		/// back to. FGROUPGPPERCENT is declared with 0d, so (double) in fGroupGPPercent unboxes
		/// cleanly; a plain 0 would box an int, and that cast would throw InvalidCastException.
		/// </summary>
		public DBGrpTbl()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating GrpTbl");
			
			// Declare Database Fields
			fieldManager.Declare(IDGRPTBL, 0); 
			fieldManager.Declare(STGROUP, string.Empty); 
			fieldManager.Declare(DESCRIPTION, string.Empty); 
			fieldManager.Declare(SALESACCLINK, 0); 
			fieldManager.Declare(COSACCLINK, 0); 
			fieldManager.Declare(STOCKACCLINK, 0); 
			fieldManager.Declare(PURCHASESACCLINK, 0); 
			fieldManager.Declare(SMTRXCOL, 0); 
			fieldManager.Declare(PMTRXCOL, 0); 
			// Dates start as Defaults.NullDate; Insert and Update send that value as DBNull rather
			// than as a real date.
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
			fieldManager.Declare(FGROUPGPPERCENT, 0d); 
			fieldManager.Declare(GRPTBL_IBRANCHID, 0); 
			fieldManager.Declare(GRPTBL_DCREATEDDATE, Defaults.NullDate); 
			fieldManager.Declare(GRPTBL_DMODIFIEDDATE, Defaults.NullDate); 
			fieldManager.Declare(GRPTBL_ICREATEDBRANCHID, 0); 
			fieldManager.Declare(GRPTBL_IMODIFIEDBRANCHID, 0); 
			fieldManager.Declare(GRPTBL_ICREATEDAGENTID, 0); 
			fieldManager.Declare(GRPTBL_IMODIFIEDAGENTID, 0); 
			
			// Declare read-only fields
			fieldManager.Declare(IDGRPTBL, 0, true); 	// Primary Key field

			// Base-class settings naming this table and its branch column.
			tableName = TABLENAME;
			branchIDFieldName = GRPTBL_IBRANCHID;
		}
		
		/// <summary>
		/// Loads a record by key, or throws. Zero is rejected before any query is built. Any other
		/// id that matches no row reaches the not-found exception in Get(string).
		/// </summary>
		public static DBGrpTbl GetRecord(int idGrpTbl)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating GrpTbl from PK");
			if (idGrpTbl == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate GrpTbl with idGrpTbl == 0");
			}
			DBGrpTbl record = new DBGrpTbl();
			record.Get(idGrpTbl);
			return record;
		}
		
		/// <summary>
		/// Turns the key into a criteria fragment for Get(string). For idGrpTbl 42, the final text
		/// is "select top 1 * from [GrpTbl] where" followed by "idGrpTbl = 42" and the surrounding
		/// whitespace and newlines of the verbatim string.
		/// </summary>
		public override void Get(int idGrpTbl)
		{
			string criteria = null;
			
			criteria = $@"
				idGrpTbl = {idGrpTbl} 
			";
			
			this.Get(criteria);
		}
		
		/// <summary>
		/// Criteria is raw SQL placed straight after "where ", so it must be a complete boolean
		/// expression. "top 1" together with CommandBehavior.SingleRow means that when several rows
		/// match, only the first row returned is read.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting GrpTbl");
			
			SqlConnection conn = dbConn;						// Use static connection
			SqlCommand cmd = new SqlCommand
				("select top 1 * from [" + TABLENAME + "] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Null or empty criteria fails here, before the connection is checked or opened.
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve GrpTbl record without criteria"); 
			cmd.CommandText += criteria;
			
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (GrpTbl) cannot be retrieved: database connection has not been initialised.");
			}
			// The connection is opened on demand and left open afterwards for later commands.
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			// Enlisting is required: SqlClient refuses to run a command on a connection with a
			// pending transaction unless the command carries that transaction.
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing. Without MARS, an open reader blocks every
			// other command on the same connection. The message uses the trimmed criteria, e.g.
			// "idGrpTbl = 42".
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("GrpTbl record with '{0}' was not found.", 
					criteria.Trim());
			} 
			else 
			{
				// The finally block closes the reader even when readFields throws part way through
				// the row.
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
		}
		
		/// <summary>
		/// Returns the id of a record with the provided filter criteria.
		/// </summary>
		/// <returns>Returns the id of the first record found, -1 if not found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes empty joins and order so only the filter is applied.
			return GetID(string.Empty, criteria, string.Empty); 
		}

		/// <summary>
		/// Returns the id of a record with the provided filter criteria.
		/// </summary>
		/// <returns>Returns the id of the first record found, -1 if not found.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from GrpTbl");
			
			SqlConnection conn = dbConn;						// Use static connection
			// The table is aliased "core", so joins and filters can qualify columns, e.g.
			// "core.StGroup". Filters and order are read through .Length, so they must not be
			// null; joins may be null, because string concatenation treats null as empty. With
			// filters "StGroup = 'A'" and an empty order, the text becomes "select top 1 idGrpTbl
			// from [GrpTbl] core  where StGroup = 'A'".
			SqlCommand cmd = new SqlCommand
				("select top 1 idGrpTbl from [" + TABLENAME + "] core " 
				+ joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty) 
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}
			object returnValue = null;
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			returnValue = cmd.ExecuteScalar();

			// ExecuteScalar returns null when the query yields no rows, which becomes -1.
			// Otherwise the result is unboxed as an int.
			if (returnValue == null) return -1;
      return (int)returnValue;
		}

		/// <summary>
		/// Returns DataTable containing all records with 
		/// the provided filter criteria.
		/// </summary>
		/// <returns>Returns DataTable containing all records with 
		/// the provided filter criteria.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Delegates with an empty order, so no "order by" clause is added.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns DataTable containing all records with 
		/// the provided filter criteria and sorted by the 
		/// provided order criteria.
		/// </summary>
		/// <returns>Returns DataTable containing all records with 
		/// the provided filter criteria and sorted by the 
		/// provided order criteria.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing GrpTbl");
			
			SqlConnection conn = dbConn;						// Use static connection
			// Uses the same "core" alias and null rules as GetID, but selects every column of
			// every matching row.
			SqlCommand cmd = new SqlCommand
				("select * from [" + TABLENAME + "] core " 
				+ joins 
				+ (filters.Length > 0 ? " where " + filters : string.Empty) 
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable returnValue = new DataTable();
			adapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			
			// Fill opens a closed connection itself and closes it again afterwards, so no explicit
			// Open appears here.
			adapter.Fill(returnValue);
			return returnValue;
		}
		
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into GrpTbl");
			SqlConnection conn = dbConn;						// Use static connection
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [" + TABLENAME + "] (\n");
			bool isFirst = true;
			
			// Form SQL statement
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirst)
				{
					sql.Append("	 ");
				}
				else
				{
					sql.Append("	,");
				}
				sql.Append(fieldName + "\n");
				isFirst = false;
			}
			sql.Append(")\nvalues (\n");
			isFirst = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (isFirst)
				{
					sql.Append("	 @");
				}
				else
				{
					sql.Append("	,@");
				}
				sql.Append(fieldName + "\n");
				isFirst = false;
			}
			// scope_identity() returns the identity created by this insert's scope. ExecuteScalar
			// picks it up as a decimal, which is why Convert.ToInt32 is used instead of a cast.
			sql.Append(")\nselect scope_identity() ");
			
			
			cmd.CommandText = sql.ToString();
			// Object -> Sql Parameters
			foreach (string fieldName in writableFields.FieldNames)
			{
				// A date equal to Defaults.NullDate is sent as DBNull; every other value,
				// including other dates, is sent as stored.
				if (fields[fieldName] is DateTime 
					&& (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (GrpTbl) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The generated key is stored on the object, so a later Update or Delete targets the
			// new row.
			rawFields[IDGRPTBL] = Convert.ToInt32(cmd.ExecuteScalar());
		}
		
		/// <summary>
		/// Only columns in modifiedFields are written; the row is chosen by the key.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating GrpTbl");
			
			// With nothing modified, no SQL is built and the connection is never touched.
			if (modifiedFields.Count == 0) return;
			
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [" + TABLENAME + "] set\n");
			bool isFirst = true;
			
			// Form SQL statement
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (isFirst)
				{
					sql.Append("	 ");
				}
				else
				{
					sql.Append("	,");
				}
				// Each modified field adds a line such as "Description = @Description", with
				// commas before every line after the first.
				sql.Append(fieldName + " = @" + fieldName + "\n");
				isFirst = false;
			}
			sql.Append("where ");
			sql.Append("idGrpTbl = @idGrpTbl" + "\n");
			
			cmd.CommandText = sql.ToString();
			// Object -> Sql Parameters
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime 
					&& (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			// The key parameter comes from fields[IDGRPTBL] and is added after the loop, matching
			// the fixed where clause.
			cmd.Parameters.AddWithValue("@idGrpTbl", fields[IDGRPTBL]);
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			// In stream mode the command is recorded but not executed, so no row count is checked.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}
			// Zero affected rows means no row had this key, and it is reported as an error rather
			// than ignored.
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from GrpTbl");
			SqlConnection conn = dbConn;						// Use static connection
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [" + TABLENAME + "] where ");
			bool isFirst = true;
			
			// Form SQL statement
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!isFirst)
				{
					sql.Append("\n	 and ");
				}
				sql.Append(fieldName + " = @" + fieldName + "\n");
				isFirst = false;
			}
			cmd.CommandText = sql.ToString();
			// Object -> Sql Parameters
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}
			// As in Update, zero affected rows raises an exception instead of passing silently.
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		/// <summary>
		/// Deletes by key without loading a record first. Unlike GetRecord it does not reject zero;
		/// a missing id throws after executing, unless stream mode returns early.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idGrpTbl)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from GrpTbl");
			SqlConnection conn = dbConn;						// Use static connection
			SqlCommand cmd = new SqlCommand("", conn);
			cmd.CommandText = @"delete from [" + TABLENAME + @"] 
				where idGrpTbl = @idGrpTbl " 
			;
			cmd.Parameters.AddWithValue("@idGrpTbl", idGrpTbl);
			
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}
			if (cmd.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		// ------------- Properties ------------------- 
		public int idGrpTbl
		{
			get { return (int)readOnlyFields[IDGRPTBL]; }
			set { readOnlyFields[IDGRPTBL] = value; }
		}
		/// <summary>
		/// Null is stored as an empty string. Up to 20 characters are accepted, and 21 throws
		/// before anything is stored.
		/// </summary>
		public string StGroup
		{
			get { return (string)fields[STGROUP]; }
			set {
				if (value == null) 
				{
					value = string.Empty;
				} 
				else if(value.Length > 20) 
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'StGroup' in table 'GrpTbl' accepts a maximum character length of 20.");
				}
				fields[STGROUP] = value;
			}
		}
		/// <summary>
		/// Same rules as StGroup, with a 30-character limit.
		/// </summary>
		public string Description
		{
			get { return (string)fields[DESCRIPTION]; }
			set {
				if (value == null) 
				{
					value = string.Empty;
				} 
				else if(value.Length > 30) 
				{
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'Description' in table 'GrpTbl' accepts a maximum character length of 30.");
				}
				fields[DESCRIPTION] = value;
			}
		}
		public int SalesAccLink
		{
			get { return (int)fields[SALESACCLINK]; }
			set { fields[SALESACCLINK] = value; }
		}
		public int COSAccLink
		{
			get { return (int)fields[COSACCLINK]; }
			set { fields[COSACCLINK] = value; }
		}
		public int StockAccLink
		{
			get { return (int)fields[STOCKACCLINK]; }
			set { fields[STOCKACCLINK] = value; }
		}
		public int PurchasesAccLink
		{
			get { return (int)fields[PURCHASESACCLINK]; }
			set { fields[PURCHASESACCLINK] = value; }
		}
		public int SMtrxCol
		{
			get { return (int)fields[SMTRXCOL]; }
			set { fields[SMTRXCOL] = value; }
		}
		public int PMtrxCol
		{
			get { return (int)fields[PMTRXCOL]; }
			set { fields[PMTRXCOL] = value; }
		}
		/// <summary>
		/// The getter maps a DBNull value to Defaults.NullDate, so callers see one null marker; the
		/// setter stores the value as given.
		/// </summary>
		public DateTime dGrpTblTimeStamp
		{
			get
			{
				if (fields[DGRPTBLTIMESTAMP] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[DGRPTBLTIMESTAMP]; 
			}
			set { fields[DGRPTBLTIMESTAMP] = value; }
		}
		public bool bPromptSales
		{
			get { return (bool)fields[BPROMPTSALES]; }
			set { fields[BPROMPTSALES] = value; }
		}
		public bool bPromptCOS
		{
			get { return (bool)fields[BPROMPTCOS]; }
			set { fields[BPROMPTCOS] = value; }
		}
		public bool bPromptStock
		{
			get { return (bool)fields[BPROMPTSTOCK]; }
			set { fields[BPROMPTSTOCK] = value; }
		}
		public bool bPromptPurchases
		{
			get { return (bool)fields[BPROMPTPURCHASES]; }
			set { fields[BPROMPTPURCHASES] = value; }
		}
		public int CostVarianceAccLink
		{
			get { return (int)fields[COSTVARIANCEACCLINK]; }
			set { fields[COSTVARIANCEACCLINK] = value; }
		}
		public bool bPromptCostVariance
		{
			get { return (bool)fields[BPROMPTCOSTVARIANCE]; }
			set { fields[BPROMPTCOSTVARIANCE] = value; }
		}
		public int StockAdjustAccLink
		{
			get { return (int)fields[STOCKADJUSTACCLINK]; }
			set { fields[STOCKADJUSTACCLINK] = value; }
		}
		public bool bPromptStockAdjust
		{
			get { return (bool)fields[BPROMPTSTOCKADJUST]; }
			set { fields[BPROMPTSTOCKADJUST] = value; }
		}
		public int iStockCostVarianceAccID
		{
			get { return (int)fields[ISTOCKCOSTVARIANCEACCID]; }
			set { fields[ISTOCKCOSTVARIANCEACCID] = value; }
		}
		public bool bPromptStockCostVariance
		{
			get { return (bool)fields[BPROMPTSTOCKCOSTVARIANCE]; }
			set { fields[BPROMPTSTOCKCOSTVARIANCE] = value; }
		}
		public int iWIPAccID
		{
			get { return (int)fields[IWIPACCID]; }
			set { fields[IWIPACCID] = value; }
		}
		public bool bPromptWIP
		{
			get { return (bool)fields[BPROMPTWIP]; }
			set { fields[BPROMPTWIP] = value; }
		}
		public double fGroupGPPercent
		{
			get { return (double)fields[FGROUPGPPERCENT]; }
			set { fields[FGROUPGPPERCENT] = value; }
		}

		public int GrpTbl_iBranchID
		{
			get { return (int)fields[GRPTBL_IBRANCHID]; }
			set { fields[GRPTBL_IBRANCHID] = value; }
		}
		
		/// <summary>
		/// The getter maps a DBNull value to Defaults.NullDate.
		/// </summary>
		public DateTime GrpTbl_dCreatedDate
		{
			get 
			{
				if (fields[GRPTBL_DCREATEDDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[GRPTBL_DCREATEDDATE];
			}
		}
		
		/// <summary>
		/// The getter maps a DBNull value to Defaults.NullDate.
		/// </summary>
		public DateTime GrpTbl_dModifiedDate
		{
			get 
			{
				if (fields[GRPTBL_DMODIFIEDDATE] == System.DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[GRPTBL_DMODIFIEDDATE];
			}
		}
		
		/// <summary>
		/// Getter only; the value appears only after a read fills the fields.
		/// </summary>
		public int GrpTbl_iCreatedBranchID
		{
			get { return (int)fields[GRPTBL_ICREATEDBRANCHID]; }
		}
		
		public int GrpTbl_iModifiedBranchID
		{
			get { return (int)fields[GRPTBL_IMODIFIEDBRANCHID]; }
		}
		
		public int GrpTbl_iCreatedAgentID
		{
			get { return (int)fields[GRPTBL_ICREATEDAGENTID]; }
		}
		
		public int GrpTbl_iModifiedAgentID
		{
			get { return (int)fields[GRPTBL_IMODIFIEDAGENTID]; }
		}
		
		/// <summary>
		/// MemberwiseClone copies the fieldManager reference, so without the next two lines both
		/// records would share one manager and see each other's edits. The copy gets its own cloned
		/// manager, and mapFieldManager is then called on it.
		/// </summary>
		public override object Clone()
		{
			DBGrpTbl record = this.MemberwiseClone() as DBGrpTbl;
			record.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			record.mapFieldManager();
			return record;
		}
	}
		
}
