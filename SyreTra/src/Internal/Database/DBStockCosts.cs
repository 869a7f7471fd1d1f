/*
 * Maps one row of the _etblStockCosts table to an object whose column values live in named fields
 * declared by the constructor, and builds the select, insert, update and delete SQL from those
 * names at run time. Static GetRecord creates a record and fills it by key through Get, while
 * GetID and List query the table without creating a record. Each command joins
 * DatabaseContext.DBTransaction when it is set. Insert writes the writable fields and stores the
 * new key, Update sends only modified fields, and the instance Delete matches on the read-only
 * fields. When Defaults.OutputSqlToStream is set, Update and both Deletes pass the command to
 * Defaults.AddCommandToStream instead of running it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
namespace SyreTra.Internal.Database
{
	internal class DBStockCosts : RecordWrapperBase, ICacheable
	{
		//Declare table name
		public const string TABLENAME = "_etblStockCosts";
		/// <summary>
		/// Each constant serves as a field key, as a SQL column name and, with an @ prefix, as a
		/// parameter name, so it has to match the table column exactly.
		/// </summary>
		public const string IDSTOCKCOSTS = "idStockCosts";
		public const string STOCKID = "StockID";
		public const string WHSEID = "WhseID";
		public const string LOTID = "LotID";
		public const string AVERAGECOST = "AverageCost";
		public const string LATESTCOST = "LatestCost";
		public const string LOWESTCOST = "LowestCost";
		public const string HIGHESTCOST = "HighestCost";
		public const string MANUALCOST = "ManualCost";
		public const string LASTGRVCOST = "LastGRVCost";
		/// <summary>
		/// These table-prefixed audit columns get read-only properties below; only the branch ID
		/// also has a setter, and it is the column the constructor names as branchIDFieldName.
		/// </summary>
		public const string _ETBLSTOCKCOSTS_IBRANCHID = "_etblStockCosts_iBranchID";
		public const string _ETBLSTOCKCOSTS_DCREATEDDATE = "_etblStockCosts_dCreatedDate";
		public const string _ETBLSTOCKCOSTS_DMODIFIEDDATE = "_etblStockCosts_dModifiedDate";
		public const string _ETBLSTOCKCOSTS_ICREATEDBRANCHID = "_etblStockCosts_iCreatedBranchID";
		public const string _ETBLSTOCKCOSTS_IMODIFIEDBRANCHID = "_etblStockCosts_iModifiedBranchID";
		public const string _ETBLSTOCKCOSTS_ICREATEDAGENTID = "_etblStockCosts_iCreatedAgentID";
		public const string _ETBLSTOCKCOSTS_IMODIFIEDAGENTID = "_etblStockCosts_iModifiedAgentID";
		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DBStockCosts()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockCosts");
			// Each Declare gives a column its starting value, and the property getters' casts
			// expect these types: the key is a long, the IDs are int and the costs are double.
			fieldManager.Declare(IDSTOCKCOSTS, 0L);
			fieldManager.Declare(STOCKID, 0);
			fieldManager.Declare(WHSEID, 0);
			fieldManager.Declare(LOTID, 0);
			fieldManager.Declare(AVERAGECOST, 0d);
			fieldManager.Declare(LATESTCOST, 0d);
			fieldManager.Declare(LOWESTCOST, 0d);
			fieldManager.Declare(HIGHESTCOST, 0d);
			fieldManager.Declare(MANUALCOST, 0d);
			fieldManager.Declare(LASTGRVCOST, 0d);
			fieldManager.Declare(_ETBLSTOCKCOSTS_IBRANCHID, 0);
			// Dates start at Defaults.NullDate, which Insert and Update send as DBNull rather than
			// as a date.
			fieldManager.Declare(_ETBLSTOCKCOSTS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLSTOCKCOSTS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLSTOCKCOSTS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLSTOCKCOSTS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLSTOCKCOSTS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLSTOCKCOSTS_IMODIFIEDAGENTID, 0);
			// The key is declared a second time with a third argument of true; the idStockCosts
			// property and the instance Delete reach the key through readOnlyFields, not fields.
			fieldManager.Declare(IDSTOCKCOSTS, 0L, true);
			tableName = TABLENAME;
			branchIDFieldName = _ETBLSTOCKCOSTS_IBRANCHID;
		}
		
		/// <summary>
		/// Instantiate and Retrieve
		/// </summary>
		public static DBStockCosts GetRecord(long idStockCosts)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockCosts from PK");
			// A key of 0 is refused before any query, since 0 is the value every new record's key
			// is declared with.
			if (idStockCosts == 0)
				throw new EvolutionDatabaseException("Cannot instantiate StockCosts with idStockCosts == 0");
			DBStockCosts dbStockCosts = new DBStockCosts();
			// Get throws when no row matches, so a record is returned only after a row was found
			// and read.
			dbStockCosts.Get(idStockCosts);
			return dbStockCosts;
		}

		#endregion
		#region Get Methods

		/// <summary>
		/// Retrieve via the PK
		/// </summary>
		public override void Get(long idStockCosts)
		{
			string theCriteria = null;
			// For idStockCosts 42 this yields "idStockCosts = 42" wrapped in whitespace, which
			// Get(string) appends after "where ".
			theCriteria = string.Format("\r\n\t\t\t\tidStockCosts = {0} \r\n\t\t\t", idStockCosts);
			Get(theCriteria);
		}
		
		/// <summary>
		/// Retrieve via an arbitrary criteria
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblStockCosts");
			SqlConnection dbConnection = dbConn;
			// The criteria is appended after "where ", so it must be a complete SQL condition on
			// the bare table; "top 1" together with SingleRow means only the first matching row is
			// read when several match.
			SqlCommand selectCommand = new SqlCommand("select top 1 * from [_etblStockCosts] where ", dbConnection);
			selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// A null or empty criteria is rejected here, before the connection is checked or
			// opened.
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblStockCosts record without criteria");
			selectCommand.CommandText += criteria;
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record (_etblStockCosts) cannot be retrieved: database connection has not been initialised.");
			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				selectCommand.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader selectReader = selectCommand.ExecuteReader(CommandBehavior.SingleRow);
			// HasRows is tested before Read so that a missing record raises
			// EvolutionDatabaseException naming the trimmed criteria; the reader is closed before
			// that throw because the try/finally below covers only the read.
			if (selectReader.HasRows == false) {
				selectReader.Close();
				throw new EvolutionDatabaseException("StockCosts record with '{0}' was not found.", criteria.Trim());
			}
			try {
				selectReader.Read();
				readFields(selectReader);
			} finally {
				// Closing in finally releases the reader even when reading the row fails, so the
				// connection can run its next command.
				selectReader.Close();
			}
		}
		
		/// <summary>
		/// ID Retrieval via an arbitrary criteria
		/// </summary>
		[DebuggerStepThrough()]
		public static long GetID(string criteria)
		{
			// Passing empty joins and order makes the criteria the whole where clause.
			return GetID(String.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// ID Retrieval via an arbitrary criteria
		/// </summary>
		[DebuggerStepThrough()]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblStockCosts");
			SqlConnection dbConnection = dbConn;
			// The table is aliased "core" so filters and order can qualify its columns beside
			// joined tables, and each clause is added only when non-empty: joins "", filters
			// "StockID = 5" and order "" give "select top 1 idStockCosts from [_etblStockCosts]
			// core  where StockID = 5". filters and order must not be null, because their Length
			// is read.
			SqlCommand selectCommand = new SqlCommand("select top 1 idStockCosts from [_etblStockCosts] core " +
				joins + (filters.Length > 0 ? " where " + filters : string.Empty) +
					(order.Length > 0 ? " order by " + order : string.Empty), dbConnection);
			selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				selectCommand.Transaction = DatabaseContext.DBTransaction;
			result = selectCommand.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, and that is reported as -1 instead
			// of an exception, so callers test for -1.
			if (result == null)
				return -1;
			// Convert.ToInt64 turns whatever numeric type the reader returns for the key into a
			// long.
			return Convert.ToInt64(result);
		}

		#endregion
		#region List Methods

		/// <summary>
		/// Records via an arbitrary criteria
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			// An empty order adds no order by, leaving rows in whatever order the server returns
			// them.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Records via an arbitrary criteria
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblStockCosts");
			SqlConnection dbConnection = dbConn;
			// Built from joins, filters and order exactly as in GetID, with * in place of the key
			// column; filters and order must again be non-null.
			SqlCommand selectCommand = new SqlCommand("select * from [_etblStockCosts] core " +
				joins + (filters.Length > 0 ? " where " + filters : string.Empty) +
					(order.Length > 0 ? " order by " + order : string.Empty), dbConnection);
			selectCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter selectAdapter = new SqlDataAdapter();
			DataTable tableResult = new DataTable();
			selectAdapter.SelectCommand = selectCommand;
			if (DatabaseContext.DBTransaction != null)
				selectCommand.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection and closes it again afterwards, so no explicit Open
			// is needed here; when nothing matches, the table comes back with columns but no rows.
			selectAdapter.Fill(tableResult);
			return tableResult;
		}

		#endregion

		#region Insert Methods
		
		/// <summary>
		/// Insert new record
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblStockCosts");
			SqlConnection dbConnection = dbConn;
			SqlCommand insertCommand = new SqlCommand("", dbConnection);
			StringBuilder insertSql = new StringBuilder();
			insertSql.Append("insert into [_etblStockCosts] (\n");
			// The first flag puts a comma before every field but the first, giving "\t
			// StockID\n\t,WhseID\n" for two fields; the values list is built the same way with @
			// names, so both lists keep the same order.
			bool first = true;
			foreach (string aField in writableFields.FieldNames) {
				if (first)
					insertSql.Append("\t ");
				else
					insertSql.Append("\t,");
				insertSql.Append(aField + "\n");
				first = false;
			}
			insertSql.Append(")\nvalues (\n");
			first = true;
			foreach (string aField in writableFields.FieldNames) {
				if (first)
					insertSql.Append("\t @");
				else
					insertSql.Append("\t,@");
				insertSql.Append(aField + "\n");
				first = false;
			}
			// scope_identity() returns the identity created by this insert, which ExecuteScalar
			// hands back as the new key.
			insertSql.Append(")\nselect scope_identity() ");
			insertCommand.CommandText = insertSql.ToString();
			foreach (string aField in writableFields.FieldNames) {
				// A DateTime still equal to Defaults.NullDate is sent as DBNull, so unset dates
				// are stored as SQL NULL; every other value is typed by AddWithValue from its .NET
				// type.
				if ((fields[aField] is DateTime) && ((DateTime)fields[aField]) == Defaults.NullDate)
					insertCommand.Parameters.AddWithValue("@" + aField, DBNull.Value);
				else
					insertCommand.Parameters.AddWithValue("@" + aField, fields[aField]);
			}
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record (_etblStockCosts) cannot be inserted: database connection has not been initialised.");
			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				insertCommand.Transaction = DatabaseContext.DBTransaction;
			insertCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() yields a decimal-typed value, so it is converted to long before
			// being stored as the record's key.
			rawFields[IDSTOCKCOSTS] = Convert.ToInt64(insertCommand.ExecuteScalar());
		}
		
		#endregion

		#region Update Methods
		
		/// <summary>
		/// Update the record
		/// </summary>
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblStockCosts");
			// With no modified fields, nothing is sent to the server and no error is raised.
			if (modifiedFields.Count == 0)
				return;
			SqlConnection dbConnection = DatabaseContext.DBConnection;
			SqlCommand updateCommand = new SqlCommand("", dbConnection);
			StringBuilder updateSql = new StringBuilder();
			updateSql.Append("update [_etblStockCosts] set\n");
			bool first = true;
			// Only modified columns go into the SET list; after changing just AverageCost the text
			// is "update [_etblStockCosts] set\n\t AverageCost = @AverageCost\nwhere idStockCosts
			// = @idStockCosts\n".
			foreach (string aField in modifiedFields.FieldNames) {
				if (first)
					updateSql.Append("\t ");
				else
					updateSql.Append("\t,");
				updateSql.Append(aField + " = @" + aField + "\n");
				first = false;
			}
			updateSql.Append("where ");
			updateSql.Append("idStockCosts = @idStockCosts\n");
			updateCommand.CommandText = updateSql.ToString();
			foreach (string aField in modifiedFields.FieldNames) {
				if ((fields[aField] is DateTime) && ((DateTime)fields[aField]) == Defaults.NullDate)
					updateCommand.Parameters.AddWithValue("@" + aField, DBNull.Value);
				else
					updateCommand.Parameters.AddWithValue("@" + aField, fields[aField]);
			}
			updateCommand.Parameters.AddWithValue("@idStockCosts", fields[IDSTOCKCOSTS]);
			if (DatabaseContext.DBTransaction != null)
				updateCommand.Transaction = DatabaseContext.DBTransaction;
			updateCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();
			// In SQL output mode the command is queued through Defaults.AddCommandToStream and not
			// executed, so the row is not changed here and the affected-row check is skipped.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(updateCommand);
				return;
			}
			// Zero affected rows means no row had this key, and that is raised as an error rather
			// than ignored.
			if (updateCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion

		#region Delete Methods
		
		/// <summary>
		/// Delete current record
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockCosts");
			SqlConnection dbConnection = dbConn;
			SqlCommand deleteCommand = new SqlCommand("", dbConnection);
			StringBuilder deleteSql = new StringBuilder();
			deleteSql.Append("delete from [_etblStockCosts] where ");
			bool first = true;
			// The where clause ANDs together every read-only field, each valued from fields; if
			// the key is the only one, the text is "delete from [_etblStockCosts] where
			// idStockCosts = @idStockCosts\n".
			foreach (string aField in readOnlyFields.FieldNames) {
				if (!first)
					deleteSql.Append("\n\t and ");
				deleteSql.Append(aField + " = @" + aField + "\n");
				first = false;
			}
			deleteCommand.CommandText = deleteSql.ToString();
			foreach (string aField in readOnlyFields.FieldNames) {
				deleteCommand.Parameters.AddWithValue("@" + aField, fields[aField]);
			}
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				deleteCommand.Transaction = DatabaseContext.DBTransaction;
			deleteCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, output mode queues the command instead of running it and skips the
			// affected-row check.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(deleteCommand);
				return;
			}
			if (deleteCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		
		/// <summary>
		/// Delete a record with the give PK
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(long idStockCosts)
		{
			// Deletes by key alone without loading a record; the key is passed as a parameter
			// rather than formatted into the text.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStockCosts");
			SqlConnection dbConnection = dbConn;
			SqlCommand deleteCommand = new SqlCommand("", dbConnection);
			deleteCommand.CommandText = "delete from [_etblStockCosts] \r\n\t\t\t\twhere idStockCosts = @idStockCosts ";
			deleteCommand.Parameters.AddWithValue("@idStockCosts", idStockCosts);
			if (dbConnection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (dbConnection.State == ConnectionState.Closed)
				dbConnection.Open();
			if (DatabaseContext.DBTransaction != null)
				deleteCommand.Transaction = DatabaseContext.DBTransaction;
			deleteCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(deleteCommand);
				return;
			}
			// A key that matches no row raises EvolutionDatabaseException, unless output mode
			// skipped execution.
			if (deleteCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion
		#region Public Properties

		//idStockCosts
		public long idStockCosts {
			// The key is read through readOnlyFields and converted rather than cast, so a key held
			// as another numeric type still yields a long.
			get { return Convert.ToInt64(readOnlyFields[IDSTOCKCOSTS]); }
			set { readOnlyFields[IDSTOCKCOSTS] = value; }
		}
		
		//StockID
		public int StockID {
			// The getter unboxes the stored value, so it throws InvalidCastException if that value
			// is not exactly an int, DBNull included.
			get { return (int)fields[STOCKID]; }
			set { fields[STOCKID] = value; }
		}
		
		//WhseID
		public int WhseID {
			get { return (int)fields[WHSEID]; }
			set { fields[WHSEID] = value; }
		}
		
		//LotID
		public int LotID {
			get { return (int)fields[LOTID]; }
			set { fields[LOTID] = value; }
		}
		
		//AverageCost
		public double AverageCost {
			// Costs are unboxed as double, so the stored value must be a double, not a decimal or
			// a float.
			get { return (double)fields[AVERAGECOST]; }
			set { fields[AVERAGECOST] = value; }
		}
		
		//LatestCost
		public double LatestCost {
			get { return (double)fields[LATESTCOST]; }
			set { fields[LATESTCOST] = value; }
		}
		
		//LowestCost
		public double LowestCost {
			get { return (double)fields[LOWESTCOST]; }
			set { fields[LOWESTCOST] = value; }
		}
		
		//HighestCost
		public double HighestCost {
			get { return (double)fields[HIGHESTCOST]; }
			set { fields[HIGHESTCOST] = value; }
		}
		
		//ManualCost
		public double ManualCost {
			get { return (double)fields[MANUALCOST]; }
			set { fields[MANUALCOST] = value; }
		}
		
		//LastGRVCost
		public double LastGRVCost {
			get { return (double)fields[LASTGRVCOST]; }
			set { fields[LASTGRVCOST] = value; }
		}
		
		//_etblStockCosts_iBranchID
		public int _etblStockCosts_iBranchID {
			// The only audit column with a setter; the constructor names it as branchIDFieldName.
			get { return (int)fields[_ETBLSTOCKCOSTS_IBRANCHID]; }
			set { fields[_ETBLSTOCKCOSTS_IBRANCHID] = value; }
		}
		
		//_etblStockCosts_dCreatedDate
		public DateTime _etblStockCosts_dCreatedDate {
			// A NULL column is returned as Defaults.NullDate, the reverse of Insert and Update
			// sending NullDate as DBNull.
			get {
				if (fields[_ETBLSTOCKCOSTS_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_ETBLSTOCKCOSTS_DCREATEDDATE];
			}
		}
		
		//_etblStockCosts_dModifiedDate
		public DateTime _etblStockCosts_dModifiedDate {
			get {
				// Same NULL-to-NullDate mapping as the created date.
				if (fields[_ETBLSTOCKCOSTS_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_ETBLSTOCKCOSTS_DMODIFIEDDATE];
			}
		}
		
		//_etblStockCosts_iCreatedBranchID
		public int _etblStockCosts_iCreatedBranchID {
			// The created and modified branch and agent IDs have getters only, so they can be read
			// but not assigned through this class.
			get { return (int)fields[_ETBLSTOCKCOSTS_ICREATEDBRANCHID]; }
		}
		
		//_etblStockCosts_iModifiedBranchID
		public int _etblStockCosts_iModifiedBranchID {
			get { return (int)fields[_ETBLSTOCKCOSTS_IMODIFIEDBRANCHID]; }
		}
		
		//_etblStockCosts_iCreatedAgentID
		public int _etblStockCosts_iCreatedAgentID {
			get { return (int)fields[_ETBLSTOCKCOSTS_ICREATEDAGENTID]; }
		}
		
		//_etblStockCosts_iModifiedAgentID
		public int _etblStockCosts_iModifiedAgentID {
			get { return (int)fields[_ETBLSTOCKCOSTS_IMODIFIEDAGENTID]; }
		}
		#endregion
	
		#region IDeepCloneable.Clone
		public override object Clone()
		{
			// MemberwiseClone copies only the fieldManager reference, so without cloning it the
			// copy and the original would share one manager and the same declared values;
			// mapFieldManager is then called on the copy with its new manager.
			DBStockCosts clone = this.MemberwiseClone() as DBStockCosts;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
	
		#endregion
	}
}
