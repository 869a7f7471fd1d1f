/*
 * Maps one row of the CurrencyHist table onto a field collection and moves it between that
 * collection and SQL Server. The constructor declares every column with a typed default. GetRecord
 * and Get load one row into those fields through readFields. The static GetID and List methods
 * query with SQL fragments supplied by the caller, and Insert and Update write the fields back
 * through parameterised commands. Every command enlists in DatabaseContext.DBTransaction when one
 * is set. Except in List, a closed connection is opened on demand and left open afterwards.
 * Defaults.NullDate and SQL NULL are converted into each other in both directions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Provides functionality to manage records in the CurrencyHist table of the database.
	/// </summary>
	/// <version created="12/08/2013">3.1</version>
	/// <version date="21/07/2006">2.1</version>
    /// <version class="ProBlocks" date="17/11/2006">3.0</version>
	internal class DBCurrencyHist : RecordWrapperBase, ICacheable
	{

		#region Constants
		/// <summary>
		/// Specifies the base name of the database table.
		/// </summary>
		public const string TABLENAME = "CurrencyHist";

		/// <summary>
		/// Specifies the name of the idCurrencyHist field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string IDCURRENCYHIST = "idCurrencyHist";

		/// <summary>
		/// Specifies the name of the iCurrencyID field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string ICURRENCYID = "iCurrencyID";

		/// <summary>
		/// Specifies the name of the dRateDate field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string DRATEDATE = "dRateDate";

		/// <summary>
		/// Specifies the name of the fBuyRate field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string FBUYRATE = "fBuyRate";

		/// <summary>
		/// Specifies the name of the fSellRate field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string FSELLRATE = "fSellRate";

		/// <summary>
		/// Specifies the name of the CurrencyHist_iBranchID field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string CURRENCYHIST_IBRANCHID = "CurrencyHist_iBranchID";

		/// <summary>
		/// Specifies the name of the CurrencyHist_dCreatedDate field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string CURRENCYHIST_DCREATEDDATE = "CurrencyHist_dCreatedDate";

		/// <summary>
		/// Specifies the name of the CurrencyHist_dModifiedDate field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string CURRENCYHIST_DMODIFIEDDATE = "CurrencyHist_dModifiedDate";

		/// <summary>
		/// Specifies the name of the CurrencyHist_iCreatedBranchID field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string CURRENCYHIST_ICREATEDBRANCHID = "CurrencyHist_iCreatedBranchID";

		/// <summary>
		/// Specifies the name of the CurrencyHist_iModifiedBranchID field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string CURRENCYHIST_IMODIFIEDBRANCHID = "CurrencyHist_iModifiedBranchID";

		/// <summary>
		/// Specifies the name of the CurrencyHist_iCreatedAgentID field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string CURRENCYHIST_ICREATEDAGENTID = "CurrencyHist_iCreatedAgentID";

		/// <summary>
		/// Specifies the name of the CurrencyHist_iModifiedAgentID field.
		/// </summary>
        /// <remarks>This constant must be kept in sync with the same constant in the C6CurrencyHist class.</remarks>
		public const string CURRENCYHIST_IMODIFIEDAGENTID = "CurrencyHist_iModifiedAgentID";

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new DBCurrencyHist record. 
		/// </summary>
		public DBCurrencyHist() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CurrencyHist");
			// Each default's boxed type matches the cast in its property: int 0 for ids, double
			// 0.00 for rates and Defaults.NullDate for dates. Declaring a rate as int 0 would make
			// the (double) unboxing in fBuyRate throw InvalidCastException.
			fieldManager.Declare(IDCURRENCYHIST, 0);
			fieldManager.Declare(ICURRENCYID, 0);
			fieldManager.Declare(DRATEDATE, Defaults.NullDate);
			fieldManager.Declare(FBUYRATE, 0.00);
			fieldManager.Declare(FSELLRATE, 0.00);
			fieldManager.Declare(CURRENCYHIST_IBRANCHID, 0);
			fieldManager.Declare(CURRENCYHIST_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(CURRENCYHIST_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(CURRENCYHIST_ICREATEDBRANCHID, 0);
			fieldManager.Declare(CURRENCYHIST_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(CURRENCYHIST_ICREATEDAGENTID, 0);
			fieldManager.Declare(CURRENCYHIST_IMODIFIEDAGENTID, 0);
			// The id is declared a second time with a third argument of true. The idCurrencyHist
			// property reads and writes it through readOnlyFields, while every other property goes
			// through fields.
			fieldManager.Declare(IDCURRENCYHIST, 0, true);
			tableName = TABLENAME;
			branchIDFieldName = CURRENCYHIST_IBRANCHID;
		}

		#endregion

		#region Static Factory Methods
		/// <summary>
		/// Returns a DBCurrencyHist object based on the given primary key.
		/// </summary>
		/// <returns>A DBCurrencyHist object.</returns>
		public static DBCurrencyHist GetRecord(int idCurrencyHist)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CurrencyHist from PK");
			// Zero is refused before any query runs, since it is the constructor's default id. A
			// negative value, such as the -1 that GetID returns for no match, is not caught here;
			// it reaches Get, which throws its not-found exception.
			if (idCurrencyHist == 0)
				throw new EvolutionDatabaseException("Cannot instantiate CurrencyHist with idCurrencyHist == 0");
			DBCurrencyHist rec = new DBCurrencyHist();
			rec.Get(idCurrencyHist);
			return rec;
		}

		/// <summary>
		/// Gets a record based on the given primary key.
		/// </summary>
		public override void Get(int idCurrencyHist)
		{
			string criteria = null;
			// For 42 the criteria is the text idCurrencyHist = 42 with surrounding whitespace, and
			// Get(string) appends it straight after the where keyword. The value is an int, so it
			// is formatted directly into the SQL.
			criteria = $@"
				idCurrencyHist = {idCurrencyHist} 
			"; ;
			Get(criteria);
		}


		/// <summary>
		/// Gets the details of a single CurrencyHist based on the criteria provided.
		/// </summary>
		/// <param name="criteria">A WHERE clause to filter the CurrencyHist record to be retrieved.</param>
		public override void Get(string criteria)
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting CurrencyHist");

			SqlConnection oConn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [CurrencyHist] where ", oConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The where keyword is already in the command text, so criteria must be a bare
			// condition. Without this check an empty criteria would leave the command ending in
			// where, which SQL Server rejects as a syntax error.
			if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve CurrencyHist record without criteria");
			cmd.CommandText += criteria;
			if (oConn == null) throw new EvolutionDatabaseException("Record (CurrencyHist) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened on demand and not closed after the read, so later calls on
			// the same connection find it already open.
			if (oConn.State == ConnectionState.Closed)
				oConn.Open();
			// SqlClient refuses to run a command on a connection with a pending transaction unless
			// the command is enlisted in it, so every method here copies
			// DatabaseContext.DBTransaction onto its command before executing.
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow matches the top 1 in the query. If several rows meet the criteria, SQL
			// Server decides which one comes back, because no order is given.
			SqlDataReader oDR = cmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing so that the connection is free for the next
			// command. The trimmed criteria in the message reads, for example, idCurrencyHist =
			// 42.
			if (!oDR.HasRows)
			{
				oDR.Close();
				throw new EvolutionDatabaseException("CurrencyHist record with '{0}' was not found.", criteria.Trim());
			}
			try
			{
				oDR.Read();
				// readFields copies the current row's columns into this instance. The finally
				// block closes the reader even if that copy throws.
				readFields(oDR);
			}
			finally
			{
				oDR.Close();
			}
		}

		/// <summary>
		/// Gets the id of a single CurrencyHist based on the criteria provided.
		/// </summary>
		/// <param name="criteria">A WHERE clause to filter the CurrencyHist record to be retrieved.</param>
		/// <returns>The id of a single CurrencyHist record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes empty joins and order so that only a where clause is added. Null must not be
			// passed here, since the other overload reads the Length of each argument.
			return DBCurrencyHist.GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets the id of a single CurrencyHist based on the criteria provided.
		/// </summary>
		/// <param name="joins">INNER JOINs clause to link the CurrencyHist record to other tables.</param>
		/// <param name="filters">A WHERE clause to filter the CurrencyHist record to be retrieved.</param>
		/// <param name="order">Order by clause to be applied to the query.</param>
		/// <returns>The id of a single CurrencyHist record.</returns>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from CurrencyHist");

			// declare local variables
			SqlConnection oConn = dbConn;
			// The table is aliased core so that joins and filters can qualify columns, e.g.
			// core.iCurrencyID. With empty joins, filters iCurrencyID = 3 and order dRateDate
			// desc, the text becomes select top 1 idCurrencyHist from [CurrencyHist] core where
			// iCurrencyID = 3 order by dRateDate desc, which picks the latest rate date. Without
			// an order, any matching row may be returned.
			SqlCommand cmd = new SqlCommand("select top 1 idCurrencyHist from [CurrencyHist] core " + joins
 + (filters.Length > 0 ? " where " + filters : string.Empty) 
 + (order.Length > 0 ? " order by " + order : string.Empty), oConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (oConn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object oResult = null;
			// open the database connection and retrieve data
			if (oConn.State == ConnectionState.Closed)
				oConn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			oResult = cmd.ExecuteScalar();
			// ExecuteScalar gives null when no row matches, which becomes -1. The (int) unboxing
			// below needs the id column to come back as an SQL int.
			if (oResult == null)
			{
				// value not found
				return -1;
			}
			else
			{
				return (int) oResult;
			}

		}

		/// <summary>
		/// Returns a DataTable based on criteria provided.
		/// </summary>
		/// <returns>Returns a DataTable based on criteria provided.</returns>
		/// <param name="filters">Filter to be applied to the query.</param>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// An empty order leaves the ORDER BY out, so rows come back in whatever order SQL
			// Server chooses.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a DataTable based on criteria provided.
		/// </summary>
		/// <returns>Returns a DataTable based on criteria provided.</returns>
		/// <param name="filters">Filter to be applied to the query.</param>
		/// <param name="order">Order by clause to be applied to the query.</param>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing CurrencyHist");

			SqlConnection oConn = dbConn;
			// Uses the same core alias and clause building as GetID. Filters and order must be
			// non-null strings, and an empty string means that clause is left out.
			SqlCommand cmd = new SqlCommand("select * from [CurrencyHist] core " + joins
 + (filters.Length > 0 ? " where " + filters : string.Empty) 
 + (order.Length > 0 ? " order by " + order : string.Empty), oConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// This method has no null or open check on the connection. SqlDataAdapter.Fill opens a
			// closed connection itself and closes it again afterwards, and it leaves an already
			// open one open.
			SqlDataAdapter da = new SqlDataAdapter();
			DataTable dt = new DataTable();
			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			// A query with no matches still gives the table its columns from the result schema,
			// with zero rows.
			da.Fill(dt);
			return dt;
		}

		#endregion

		#region INSERT, UPDATE and DELETE Methods

		/// <summary>
		/// Inserts a new CurrencyHist into the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into CurrencyHist");
			SqlConnection oConn = dbConn;
			SqlCommand cmd = new SqlCommand("", oConn);
			StringBuilder sSQL = new StringBuilder();
			// The column list and the values list come from two loops over the same writableFields
			// collection, so the nth column always pairs with the nth parameter. With writable
			// fields iCurrencyID and fBuyRate the text is insert into [CurrencyHist] ( iCurrencyID
			// ,fBuyRate ) values ( @iCurrencyID ,@fBuyRate ) select scope_identity().
			sSQL.Append("insert into [CurrencyHist] (\n");
			bool firstTimeThrough = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				// The flag puts a comma before every name except the first, so the list never
				// starts or ends with a stray comma.
				if (firstTimeThrough)
					sSQL.Append("\t ");
				else
					sSQL.Append("\t,");
				sSQL.Append(fieldName + "\n");
				firstTimeThrough = false;
			}
			sSQL.Append(")\n");
			sSQL.Append("values (\n");
			firstTimeThrough = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstTimeThrough)
					sSQL.Append("\t @");
				else
					sSQL.Append("\t,@");
				sSQL.Append(fieldName + "\n");
				firstTimeThrough = false;
			}
			sSQL.Append(")\n");
			// scope_identity returns the identity generated by this insert in the current scope.
			// Rows inserted into other tables by triggers therefore do not change the id read
			// back.
			sSQL.Append("select scope_identity() ");
			cmd.CommandText = sSQL.ToString();
			// Specify the parameters.
			foreach (string fieldName in writableFields.FieldNames)
			{
				// Defaults.NullDate marks an empty date in memory and is written as SQL NULL. Any
				// other value, including a real date, is bound unchanged.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
                    cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			if (oConn == null) throw new EvolutionDatabaseException("Record (CurrencyHist) cannot be inserted: database connection has not been initialised.");
			if (oConn.State == ConnectionState.Closed)
				oConn.Open();
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal value, so Convert.ToInt32 is used; a direct
			// (int) unboxing cast would throw.
			rawFields[IDCURRENCYHIST] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Update an existing CurrencyHist into the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating CurrencyHist");

			//Do not update unless there is a change
			if (modifiedFields.Count == 0)
				return;

            // declare local variables
            SqlConnection oConn = DatabaseContext.DBConnection;
			// Update takes its connection from DatabaseContext.DBConnection rather than dbConn. It
			// builds SET entries only for fields in modifiedFields, and with none it has already
			// returned without touching the database.
			SqlCommand cmd = new SqlCommand("", oConn);
			StringBuilder sSQL = new StringBuilder();

			sSQL.Append("update [CurrencyHist] set\n");
			bool firstTimeThrough = true;
            // Changing only fBuyRate yields update [CurrencyHist] set fBuyRate = @fBuyRate where
            // idCurrencyHist = @idCurrencyHist.
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (firstTimeThrough)
                    sSQL.Append("\t ");
                else
                    sSQL.Append("\t,");
                sSQL.Append(fieldName + " = @" + fieldName + "\n");
                firstTimeThrough = false;
            }
            sSQL.Append("where ");
			sSQL.Append("idCurrencyHist = @idCurrencyHist\n");
			cmd.CommandText = sSQL.ToString();
			// Specify the parameters.
            foreach (string fieldName in modifiedFields.FieldNames)
            {
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The key parameter is bound after the SET parameters, from the value held in fields
			// under the id name.
			cmd.Parameters.AddWithValue("@idCurrencyHist", fields[IDCURRENCYHIST]);
			if (DatabaseContext.DBTransaction != null) cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (oConn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (oConn.State == ConnectionState.Closed)
				oConn.Open();
			// When Defaults.OutputSqlToStream is set, the command is passed to
			// Defaults.AddCommandToStream and never executed, so the rows-affected check is
			// skipped as well.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else if (cmd.ExecuteNonQuery() == 0)
			{
				// Zero affected rows means no row has this id, for example because it was deleted
				// after this record was loaded. That case is raised as an exception rather than
				// ignored.
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion

		#region Properties
		/// <summary>
		/// Gets/sets the idCurrencyHist value in the _idCurrencyHist field.
		/// </summary>
		public int idCurrencyHist
		{
			get
			{
				return (int)readOnlyFields[IDCURRENCYHIST];
			}
			set
			{
				readOnlyFields[IDCURRENCYHIST] = value;
			}
		}

		/// <summary>
		/// Gets/sets the iCurrencyID value in the _iCurrencyID field.
		/// </summary>
		public int iCurrencyID
		{
			get
			{
				return (int)fields[ICURRENCYID];
			}
			set
			{
				fields[ICURRENCYID] = value;
			}
		}

		/// <summary>
		/// Gets/sets the dRateDate value in the _dRateDate field.
		/// </summary>
		public DateTime dRateDate
		{
			get
			{
				// A NULL rate date read from the database comes back as Defaults.NullDate, and
				// Insert and Update turn Defaults.NullDate back into NULL, so an empty date
				// survives a round trip.
				if (fields[DRATEDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DRATEDATE];
			}
			set
			{
				// The value is stored as given, so setting Defaults.NullDate clears the date on
				// the next save.
				fields[DRATEDATE] = value;
			}
		}

		/// <summary>
		/// Gets/sets the fBuyRate value in the _fBuyRate field.
		/// </summary>
		public double fBuyRate
		{
			get
			{
				// The unboxing cast needs the stored object to be exactly a double, which the 0.00
				// default satisfies.
				return (double)fields[FBUYRATE];
			}
			set
			{
				fields[FBUYRATE] = value;
			}
		}

		/// <summary>
		/// Gets/sets the fSellRate value in the _fSellRate field.
		/// </summary>
		public double fSellRate
		{
			get
			{
				return (double)fields[FSELLRATE];
			}
			set
			{
				fields[FSELLRATE] = value;
			}
		}

		/// <summary>
		/// Gets/sets the CurrencyHist_iBranchID value in the _CurrencyHist_iBranchID field.
		/// </summary>
		public int CurrencyHist_iBranchID
		{
			get
			{
				return (int)fields[CURRENCYHIST_IBRANCHID];
			}
			set
			{
				fields[CURRENCYHIST_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// Provides read-only access to the CurrencyHist_dCreatedDate value in the _CurrencyHist_dCreatedDate field.
		/// </summary>
		public DateTime CurrencyHist_dCreatedDate
		{
			// This audit property and the ones below it have no setter, so callers can read but
			// not change them through this class.
			get
			{
				if (fields[CURRENCYHIST_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[CURRENCYHIST_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Provides read-only access to the CurrencyHist_dModifiedDate value in the _CurrencyHist_dModifiedDate field.
		/// </summary>
		public DateTime CurrencyHist_dModifiedDate
		{
			get
			{
				if (fields[CURRENCYHIST_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[CURRENCYHIST_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// Provides read-only access to the CurrencyHist_iCreatedBranchID value in the _CurrencyHist_iCreatedBranchID field.
		/// </summary>
		public int CurrencyHist_iCreatedBranchID
		{
			get
			{
				return (int)fields[CURRENCYHIST_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		/// Provides read-only access to the CurrencyHist_iModifiedBranchID value in the _CurrencyHist_iModifiedBranchID field.
		/// </summary>
		public int CurrencyHist_iModifiedBranchID
		{
			get
			{
				return (int)fields[CURRENCYHIST_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		/// Provides read-only access to the CurrencyHist_iCreatedAgentID value in the _CurrencyHist_iCreatedAgentID field.
		/// </summary>
		public int CurrencyHist_iCreatedAgentID
		{
			get
			{
				return (int)fields[CURRENCYHIST_ICREATEDAGENTID];
			}
		}

		/// <summary>
		/// Provides read-only access to the CurrencyHist_iModifiedAgentID value in the _CurrencyHist_iModifiedAgentID field.
		/// </summary>
		public int CurrencyHist_iModifiedAgentID
		{
			get
			{
				return (int)fields[CURRENCYHIST_IMODIFIEDAGENTID];
			}
		}
		#endregion

		#region Cloning
		public override object Clone()
		{
			// MemberwiseClone copies the fieldManager reference. Without the separate clone, the
			// copy and the original would share one set of field values, and edits to one would
			// show in the other.
			DBCurrencyHist rec = this.MemberwiseClone() as DBCurrencyHist;
			rec.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager is called only after the copy's new manager is assigned, so whatever
			// it sets up refers to that manager rather than the original's.
			rec.mapFieldManager();
			return rec;
		}
		#endregion

	}
}
