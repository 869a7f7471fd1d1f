/*
 * Maps a single row of the _etblPriceListPrices table (a price for a stock item on a price list,
 * warehouse and unit of measure) onto typed properties, and offers SQL reads and writes for it.
 * The constructor declares every column with a default in the inherited field manager, and each
 * property then reads or writes that column by name. Get(long) builds a key condition and hands it
 * to Get(string), which loads one row through readFields; Insert, Update and Delete turn the field
 * collections back into parameterised SQL. Each command runs on the shared connection, opened on
 * demand and joined to DatabaseContext.DBTransaction when one is active. Null dates appear as
 * Defaults.NullDate in memory and go back to the database as DBNull.
 */
namespace SyreTra.Internal.Database {
	using System.Data.SqlClient;
	using System.Data;
	using System.Text;
	using System.Diagnostics;
	using System;

	internal class DBPriceListPrices : RecordWrapperBase, ICacheable
	{
		#region Constants
		/// <summary>
		/// Table name, used in the SQL text below and handed to the base class in the constructor.
		/// </summary>
		public const string TABLENAME = "_etblPriceListPrices";
		/// <summary>
		/// Column names; each one is the key into the field collections and also becomes the SQL
		/// column name and, with an @ prefix, the parameter name.
		/// </summary>
		public const string IDPRICELISTPRICES = "IDPriceListPrices";
		public const string IPRICELISTNAMEID = "iPriceListNameID";
		public const string ISTOCKID = "iStockID";
		public const string IWAREHOUSEID = "iWarehouseID";
		public const string BUSEMARKUP = "bUseMarkup";
		public const string IMARKUPONCOST = "iMarkupOnCost";
		public const string FMARKUPRATE = "fMarkupRate";
		public const string FEXCLPRICE = "fExclPrice";
		public const string FINCLPRICE = "fInclPrice";
		public const string DPLPRICESTIMESTAMP = "dPLPricesTimeStamp";
		public const string IUOMID = "iUOMID";
		public const string XATTRIBUTE = "xAttribute";
		/// <summary>
		/// Branch and audit columns, carried with the table name as a prefix; the created and
		/// modified ones have only getters here.
		/// </summary>
		public const string _ETBLPRICELISTPRICES_IBRANCHID = "_etblPriceListPrices_iBranchID";
		public const string _ETBLPRICELISTPRICES_DCREATEDDATE = "_etblPriceListPrices_dCreatedDate";
		public const string _ETBLPRICELISTPRICES_DMODIFIEDDATE = "_etblPriceListPrices_dModifiedDate";
		public const string _ETBLPRICELISTPRICES_ICREATEDBRANCHID = "_etblPriceListPrices_iCreatedBranchID";
		public const string _ETBLPRICELISTPRICES_IMODIFIEDBRANCHID = "_etblPriceListPrices_iModifiedBranchID";
		public const string _ETBLPRICELISTPRICES_ICREATEDAGENTID = "_etblPriceListPrices_iCreatedAgentID";
		public const string _ETBLPRICELISTPRICES_IMODIFIEDAGENTID = "_etblPriceListPrices_iModifiedAgentID";
		#endregion

		#region Fields & Properties


		#region IDPriceListPrices property
		public long IDPriceListPrices
		{
			// Reads readOnlyFields rather than fields, and Convert.ToInt64 accepts any numeric
			// boxed type, where the other getters need an exact boxed type.
			get { return Convert.ToInt64(readOnlyFields[IDPRICELISTPRICES]); }
			set { readOnlyFields[IDPRICELISTPRICES] = value; }
		}
		#endregion

		#region iPriceListNameID property
		public int iPriceListNameID
		{
			// A direct unboxing cast, so the stored object must be a boxed int; a boxed long or
			// DBNull here throws InvalidCastException.
			get { return (int) fields[IPRICELISTNAMEID]; }
			set { fields[IPRICELISTNAMEID] = value; }
		}
		#endregion

		#region iStockID property
		public int iStockID
		{
			get { return (int) fields[ISTOCKID]; }
			set { fields[ISTOCKID] = value; }
		}
		#endregion

		#region iWarehouseID property
		public int iWarehouseID
		{
			get { return (int) fields[IWAREHOUSEID]; }
			set { fields[IWAREHOUSEID] = value; }
		}
		#endregion

		#region bUseMarkup property
		public bool bUseMarkup
		{
			get { return (bool) fields[BUSEMARKUP]; }
			set { fields[BUSEMARKUP] = value; }
		}
		#endregion

		#region iMarkupOnCost property
		public int iMarkupOnCost
		{
			get { return (int) fields[IMARKUPONCOST]; }
			set { fields[IMARKUPONCOST] = value; }
		}
		#endregion

		#region fMarkupRate property
		public double fMarkupRate
		{
			get { return (double) fields[FMARKUPRATE]; }
			set { fields[FMARKUPRATE] = value; }
		}
		#endregion

		#region fExclPrice property
		public double fExclPrice
		{
			get { return (double) fields[FEXCLPRICE]; }
			set { fields[FEXCLPRICE] = value; }
		}
		#endregion

		#region fInclPrice property
		public double fInclPrice
		{
			get { return (double) fields[FINCLPRICE]; }
			set { fields[FINCLPRICE] = value; }
		}
		#endregion

		#region dPLPricesTimeStamp property
		public DateTime dPLPricesTimeStamp
		{
			// DBNull from the database is shown as Defaults.NullDate; Insert and Update turn that
			// value back into DBNull, so a null date survives a load and save.
			get { return fields[DPLPRICESTIMESTAMP] == DBNull.Value ? Defaults.NullDate : (DateTime) fields[DPLPRICESTIMESTAMP]; }
			set { fields[DPLPRICESTIMESTAMP] = value; }
		}
		#endregion

		#region iUOMID property
		public int iUOMID
		{
			get { return (int) fields[IUOMID]; }
			set { fields[IUOMID] = value; }
		}
		#endregion

		#region xAttribute property
		public object xAttribute
		{
			// Returned as the raw stored object with no conversion, so callers may get null (the
			// declared default) or DBNull.
			get { return fields[XATTRIBUTE]; }
			set { fields[XATTRIBUTE] = value; }
		}
		#endregion

		#region _etblPriceListPrices_iBranchID property
		public int _etblPriceListPrices_iBranchID
		{
			get { return (int) fields[_ETBLPRICELISTPRICES_IBRANCHID]; }
			set { fields[_ETBLPRICELISTPRICES_IBRANCHID] = value; }
		}
		#endregion

		#region _etblPriceListPrices_dCreatedDate property
		public DateTime _etblPriceListPrices_dCreatedDate
		{
			// Getter only, like the other audit properties below, so this class cannot set the
			// value.
			get { return fields[_ETBLPRICELISTPRICES_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime) fields[_ETBLPRICELISTPRICES_DCREATEDDATE]; }
		}
		#endregion

		#region _etblPriceListPrices_dModifiedDate property
		public DateTime _etblPriceListPrices_dModifiedDate
		{
			get { return fields[_ETBLPRICELISTPRICES_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate : (DateTime) fields[_ETBLPRICELISTPRICES_DMODIFIEDDATE]; }
		}
		#endregion

		#region _etblPriceListPrices_iCreatedBranchID property
		public int _etblPriceListPrices_iCreatedBranchID
		{
			get { return (int) fields[_ETBLPRICELISTPRICES_ICREATEDBRANCHID]; }
		}
		#endregion

		#region _etblPriceListPrices_iModifiedBranchID property
		public int _etblPriceListPrices_iModifiedBranchID
		{
			get { return (int) fields[_ETBLPRICELISTPRICES_IMODIFIEDBRANCHID]; }
		}
		#endregion

		#region _etblPriceListPrices_iCreatedAgentID property
		public int _etblPriceListPrices_iCreatedAgentID
		{
			get { return (int) fields[_ETBLPRICELISTPRICES_ICREATEDAGENTID]; }
		}
		#endregion

		#region _etblPriceListPrices_iModifiedAgentID property
		public int _etblPriceListPrices_iModifiedAgentID
		{
			get { return (int) fields[_ETBLPRICELISTPRICES_IMODIFIEDAGENTID]; }
		}
		#endregion
		#endregion

		/// <summary>
		/// Builds an empty record: every column gets a default before any load, so the getters can
		/// cast even on a new record.
		/// </summary>
		public DBPriceListPrices()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PriceListPrices");

			fieldManager.Declare(IDPRICELISTPRICES, 0L);
			fieldManager.Declare(IPRICELISTNAMEID, 0);
			fieldManager.Declare(ISTOCKID, 0);
			fieldManager.Declare(IWAREHOUSEID, 0);
			fieldManager.Declare(BUSEMARKUP, false);
			fieldManager.Declare(IMARKUPONCOST, 0);
			fieldManager.Declare(FMARKUPRATE, 0d);
			fieldManager.Declare(FEXCLPRICE, 0d);
			fieldManager.Declare(FINCLPRICE, 0d);
			// Date columns start as Defaults.NullDate, which Insert writes as NULL.
			fieldManager.Declare(DPLPRICESTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(IUOMID, 0);
			fieldManager.Declare(XATTRIBUTE, null);
			fieldManager.Declare(_ETBLPRICELISTPRICES_IBRANCHID, 0);
			fieldManager.Declare(_ETBLPRICELISTPRICES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLPRICELISTPRICES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_ETBLPRICELISTPRICES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_ETBLPRICELISTPRICES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_ETBLPRICELISTPRICES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_ETBLPRICELISTPRICES_IMODIFIEDAGENTID, 0);

			// The key column is declared a second time, now with a third argument of true; the
			// first declaration already gave it a default of 0L.
			fieldManager.Declare(IDPRICELISTPRICES, 0L, true);

			// The table name and branch column name are stored in inherited fields, for use by the
			// base class.
			tableName = TABLENAME;
			branchIDFieldName = _ETBLPRICELISTPRICES_IBRANCHID;
		}

		#region Static Methods
		/// <summary>
		/// Returns a record loaded from its key; 0 is rejected before any query runs, and a key
		/// with no row makes Get throw.
		/// </summary>
		public static DBPriceListPrices GetRecord(long iDPriceListPrices)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating PriceListPrices from PK");

			if (iDPriceListPrices == 0)
				throw new EvolutionDatabaseException("Cannot instantiate PriceListPrices with iDPriceListPrices == 0");

			DBPriceListPrices rec = new DBPriceListPrices();
			rec.Get(iDPriceListPrices);

			return rec;
		}
		#endregion

		#region Methods

		#region GetByPK
		/// <summary>
		/// Turns the key into the condition "IDPriceListPrices = 5" (for key 5, padded with
		/// whitespace) and loads through Get(string).
		/// </summary>
		public override void Get(long iDPriceListPrices)
		{
			string criteria = null;
			criteria =
			string.Format(@"
				IDPriceListPrices = {0} 
			", iDPriceListPrices);

			Get(criteria);
		}
		#endregion

		#region Get by Criteria
		/// <summary>
		/// Loads the first row that matches a SQL condition into this record, or throws when no row
		/// matches.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblPriceListPrices");

			SqlConnection objConn = dbConn;
			// The condition is appended as plain text after "where ", so it must be a full SQL
			// condition on this table's columns.
			SqlCommand objCommand = new SqlCommand("select top 1 * from [_etblPriceListPrices] where ", objConn);
			objCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// An empty or null condition is rejected before the connection is checked or opened.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _etblPriceListPrices record without criteria");

			objCommand.CommandText += criteria;

			if (objConn == null)
				throw new EvolutionDatabaseException("Record (_etblPriceListPrices) cannot be retrieved: database connection has not been initialised.");

			if (objConn.State == ConnectionState.Closed)
				objConn.Open();

			// A SqlCommand on a connection with a pending local transaction must be given that
			// transaction, or executing it throws.
			if (DatabaseContext.DBTransaction != null)
				objCommand.Transaction = DatabaseContext.DBTransaction;

			// SingleRow asks the provider for one row only, which matches "top 1".
			SqlDataReader objReader = objCommand.ExecuteReader(CommandBehavior.SingleRow);
			if (!objReader.HasRows)
			{
				// The reader is closed before the throw, because the try/finally below does not
				// cover this path.
				objReader.Close();
				throw new EvolutionDatabaseException("PriceListPrices record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				objReader.Read();
				// Copies the current row's values into the record's field collections.
				readFields(objReader);
			}
			finally
			{
				objReader.Close();
			}
		}
		#endregion

		#region GetID
		/// <summary>
		/// Shortcut for the overload below with no joins and no ordering.
		/// </summary>
		[DebuggerStepThrough()]
		public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		#endregion

		#region GetID with Join
		[DebuggerStepThrough()]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblPriceListPrices");

			SqlConnection objConn = dbConn;
			string strSql = "select top 1 IDPriceListPrices from [_etblPriceListPrices] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty);
			SqlCommand objCommand = new SqlCommand(strSql, objConn);
			objCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Check database connection state
			if (objConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object idVal = null;
			if (objConn.State == ConnectionState.Closed)
				objConn.Open();

			if (DatabaseContext.DBTransaction != null)
				objCommand.Transaction = DatabaseContext.DBTransaction;

			idVal = objCommand.ExecuteScalar();

			// ExecuteScalar returns null when the query yields no rows, which is reported as -1
			// rather than an exception.
			if (idVal == null)
				return -1;

			return Convert.ToInt64(idVal);
		}
		#endregion

		#region List
		/// <summary>
		/// Same as the three-argument List with no ordering.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblPriceListPrices");

			SqlConnection objConn = dbConn;

			string strSql = "select * from [_etblPriceListPrices] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty);

			SqlCommand objCommand = new SqlCommand(strSql, objConn);
			objCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter objAdapter = new SqlDataAdapter();

			DataTable objTable = new DataTable();

			objAdapter.SelectCommand = objCommand;
			if (DatabaseContext.DBTransaction != null)
				objCommand.Transaction = DatabaseContext.DBTransaction;
			// Fill opens the connection when it is closed and closes it again afterwards, which is
			// why this method does not open it.
			objAdapter.Fill(objTable);

			return objTable;
		}
		#endregion

		#region Insert
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblPriceListPrices");

			// Insert the record
			SqlConnection objConn = dbConn;
			SqlCommand objCommand = new SqlCommand("", objConn);
			StringBuilder strBldr = new StringBuilder();

			strBldr.Append("insert into [_etblPriceListPrices] (\n");
			bool boolFirst = true;
			// The leading space or comma lets the same loop write the first and later columns; the
			// values loop below uses the same order, so columns and parameters line up.
			foreach (string field in writableFields.FieldNames)
			{
				if (boolFirst)
				{
					strBldr.Append("\t ");
				}
				else
				{
					strBldr.Append("\t,");
				}

				strBldr.Append(field + "\n");
				boolFirst = false;
			}
			strBldr.Append(")\nvalues (\n");

			boolFirst = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (boolFirst)
				{
					strBldr.Append("\t @");
				}
				else
				{
					strBldr.Append("\t,@");
				}

				strBldr.Append(field + "\n");
				boolFirst = false;
			}

			strBldr.Append(")\nselect scope_identity() ");
			objCommand.CommandText = strBldr.ToString();

			// Parameters are read from fields in the same order as the names in the SQL. A
			// DateTime equal to Defaults.NullDate is sent as DBNull, so it is stored as NULL.
			foreach (string field in writableFields.FieldNames)
			{
				if (fields[field] is DateTime && ((DateTime) fields[field]) == Defaults.NullDate)
				{
					objCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else
				{
					objCommand.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			if (objConn == null)
				throw new EvolutionDatabaseException("Record (_etblPriceListPrices) cannot be inserted: database connection has not been initialised.");

			if (objConn.State == ConnectionState.Closed)
				objConn.Open();

			if (DatabaseContext.DBTransaction != null)
				objCommand.Transaction = DatabaseContext.DBTransaction;

			objCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//this will be an integer
			rawFields[IDPRICELISTPRICES] = Convert.ToInt64(objCommand.ExecuteScalar());
		}
		#endregion

		#region Update
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblPriceListPrices");

			if (modifiedFields.Count == 0)
				return;

			// update the record
			SqlConnection objConn = DatabaseContext.DBConnection;
			SqlCommand objCommand = new SqlCommand("", objConn);
			StringBuilder strBldr = new StringBuilder();

			strBldr.Append("update [_etblPriceListPrices] set\n");
			bool boolFirst = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				if (boolFirst)
				{
					strBldr.Append("\t ");
				}
				else
				{
					strBldr.Append("\t,");
				}

				strBldr.Append(field + " = @" + field + "\n");
				boolFirst = false;
			}

			strBldr.Append("where ");
			strBldr.Append("IDPriceListPrices = @IDPriceListPrices\n");
			objCommand.CommandText = strBldr.ToString();

			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime) fields[field] == Defaults.NullDate)
				{
					objCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else
				{
					objCommand.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			// The key value comes from fields, so it must be loaded or set before the update.
			objCommand.Parameters.AddWithValue("@IDPriceListPrices", fields[IDPRICELISTPRICES]);

			if (DatabaseContext.DBTransaction != null)
				objCommand.Transaction = DatabaseContext.DBTransaction;

			objCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (objConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (objConn.State == ConnectionState.Closed)
				objConn.Open();

			// When SQL output to a stream is on, the command is passed to
			// Defaults.AddCommandToStream instead of being run, so the row-count check below is
			// skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(objCommand);
			}
			else
			{
				// A count of zero means no row had this key, and that is raised as an exception
				// rather than ignored.
				if (objCommand.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		#region Delete
		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblPriceListPrices");

			// delete the record
			SqlConnection objConn = dbConn;
			SqlCommand objCommand = new SqlCommand("", objConn);
			StringBuilder strBldr = new StringBuilder();

			strBldr.Append("delete from [_etblPriceListPrices] where ");
			bool boolFirst = true;
			// The first condition has no separator, and each later one is joined with "and".
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!boolFirst)
				{
					strBldr.Append("\n\t and ");
				}

				strBldr.Append(field + " = @" + field + "\n");
				boolFirst = false;
			}

			objCommand.CommandText = strBldr.ToString();
			foreach (string field in readOnlyFields.FieldNames)
			{
				// Values are read from fields, keyed by the same names as the read-only
				// collection.
				objCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (objConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (objConn.State == ConnectionState.Closed)
				objConn.Open();

			if (DatabaseContext.DBTransaction != null)
				objCommand.Transaction = DatabaseContext.DBTransaction;

			objCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(objCommand);
			}
			else
			{
				if (objCommand.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		[DebuggerStepThrough()]
		public static void Delete(long iDPriceListPrices)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblPriceListPrices");

			// delete the record
			SqlConnection objConn = dbConn;

			SqlCommand objCommand = new SqlCommand("", objConn);
			objCommand.CommandText = @"delete from [_etblPriceListPrices] 
				where IDPriceListPrices = @IDPriceListPrices ";

			// Create parameter to be used in the WHERE clause
			objCommand.Parameters.AddWithValue("@IDPriceListPrices", iDPriceListPrices);

			// Check database connection state
			if (objConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (objConn.State == ConnectionState.Closed)
				objConn.Open();

			if (DatabaseContext.DBTransaction != null)
				objCommand.Transaction = DatabaseContext.DBTransaction;

			objCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(objCommand);
			}
			else
			{
				if (objCommand.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		#endregion

		/// <summary>
		/// MemberwiseClone copies only references, so the field manager is cloned on its own to
		/// keep the copy's values apart from the original. mapFieldManager is then called on the
		/// clone, after the swap.
		/// </summary>
		public override object Clone()
		{
			DBPriceListPrices clone = MemberwiseClone() as DBPriceListPrices;
			clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			clone.mapFieldManager();

			return clone;
		}
		#endregion
	}
}
