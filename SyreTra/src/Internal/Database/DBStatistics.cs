namespace SyreTra.Internal.Database
{
	#region Using Directives

	using System;
	using System.Data;
	using System.Text;

	using System.Data.SqlClient;

	#endregion

	internal class DBStatistics : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_etblStatistics";
		public const string IDSTATS = "idStats";
		public const string DDATETIMESTAMP = "dDateTimeStamp";
		public const string XCONTAINER = "xContainer";

		#region Constructors / Destructors

		public DBStatistics()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating Statistics");

			//	Declare the fields...
			fieldManager.Declare(IDSTATS, (long)0);
			fieldManager.Declare(DDATETIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(XCONTAINER, null);

			//	Set the flags...
			fieldManager.Declare(IDSTATS, (long)0, true);
			tableName = TABLENAME;
		}

		#endregion

		public static DBStatistics GetRecord(long idStats)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating Statistics from PK");
			//	Retrieve the requested record.
			if (idStats == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate Statistics with idStats == 0");
			}

			//	Instantiate the wrapper...
			DBStatistics obj = new DBStatistics();
			//	Get it from the database...
			obj.Get(idStats);

			return obj;
		}

		public override void Get(long idStats)
		{
			string sCriteria = null;

			sCriteria = string.Format("\r\n\t\t\t\tidStats = {0} \r\n\t\t\t", idStats);

			Get(sCriteria);
		}

		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting _etblStatistics");
			//	Get a shortcut to the connection
			SqlConnection conn = commConn;

			//	Create the command object...
			SqlCommand sqlComm = new SqlCommand("select top 1 * from [_etblStatistics] where ", conn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			//	Add the WHERE criteria...
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _etblStatistics record without criteria");
			}
			sqlComm.CommandText += criteria;

			//	Open the connection if it is not already open...
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_etblStatistics) cannot be retrieved: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			//	If we are in the middle of a transaction, register it with the command...
			if (DatabaseContext.CommonDBTransaction != null)
			{
				sqlComm.Transaction = DatabaseContext.CommonDBTransaction;
			}

			//	Get a reader and populat the fields...
			SqlDataReader sqlReader = sqlComm.ExecuteReader(CommandBehavior.SingleRow);
			if (!sqlReader.HasRows)
			{
				sqlReader.Close();
				throw new EvolutionDatabaseException("Statistics record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				sqlReader.Read();
				readFields(sqlReader);
			}
			finally
			{
				sqlReader.Close();
			}
		}

		#region Public Static Methods

		[System.Diagnostics.DebuggerStepThrough()]
		public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static long GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblStatistics");
			//	Get a shortcut to the connection
			SqlConnection conn = commConn;

			//	Create the command object...
			SqlCommand sqlComm = new SqlCommand("select top 1 idStats from [_etblStatistics] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, conn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//	Open the connection if it is not already open...
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			//	This is the object that will be returned
			object oID = null;

			//	The connection may already be open...
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			//	If we are in the middle of a transaction, register it with the command...
			if (DatabaseContext.CommonDBTransaction != null)
			{
				sqlComm.Transaction = DatabaseContext.CommonDBTransaction;
			}

			oID = sqlComm.ExecuteScalar();

			//	If it exists, return it...
			if (oID == null)
			{
				return -1;
			}
			else
			{
				return Convert.ToInt64(oID);
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing _etblStatistics");
			//	Get a shortcut to the connection
			SqlConnection conn = commConn;

			//	Create the command object...
			SqlCommand sqlComm = new SqlCommand("select * from [_etblStatistics] core " + joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty)
				, conn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//	Define the data reader...
			SqlDataAdapter sqlAdapt = new SqlDataAdapter();
			DataTable dt = new DataTable();

			//	Associate the adapter with the command...
			sqlAdapt.SelectCommand = sqlComm;

			//	If we are in the middle of a transaction, register it with the command...
			if (DatabaseContext.CommonDBTransaction != null)
			{
				sqlComm.Transaction = DatabaseContext.CommonDBTransaction;
			}

			//	Fill the table...
			sqlAdapt.Fill(dt);

			return dt;
		}

		#endregion

		#region Public Methods

		/// <summary>Writes a record with the current data.</summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblStatistics");
			//	Get a shortcut to the connection
			SqlConnection conn = commConn;

			//	Create the command object...
			SqlCommand sqlComm = new SqlCommand(string.Empty, conn);

			StringBuilder sb = new StringBuilder();
			sb.Append("insert into [_etblStatistics] (\n");

			bool First = true;
			foreach (string s in writableFields.FieldNames)
			{
				if (First)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}
				sb.Append(s + "\n");
				First = false;
			}

			sb.Append(")\nvalues (\n");

			First = true;
			foreach (string s in writableFields.FieldNames)
			{
				if (First)
				{
					sb.Append("\t @");
				}
				else
				{
					sb.Append("\t,@");
				}
				sb.Append(s + "\n");
				First = false;
			}

			sb.Append(")\nselect scope_identity() ");

			sqlComm.CommandText = sb.ToString();

			foreach (string s in writableFields.FieldNames)
			{
				if ((fields[s] is DateTime) && (DateTime)fields[s] == Defaults.NullDate)
				{
					sqlComm.Parameters.AddWithValue("@" + s, DBNull.Value);
				}
				else
				{
					sqlComm.Parameters.AddWithValue("@" + s, fields[s]);
				}
			}

			//	Open the connection if it is not already open...
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_etblStatistics) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			//	If we are in the middle of a transaction, register it with the command...
			if (DatabaseContext.CommonDBTransaction != null)
			{
				sqlComm.Transaction = DatabaseContext.CommonDBTransaction;
			}

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			rawFields[IDSTATS] = Convert.ToInt64(sqlComm.ExecuteScalar());
		}
		/// <summary>This function updates all of the fields that are not READONLY.</summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Updating _etblStatistics");
			//	If there is nothing to update, just return...
			if (modifiedFields.Count == 0)
			{
				return;
			}

			//	Get a shortcut to the connection
			SqlConnection conn = DatabaseContext.CommonDBConnection;
			//	Create the command object...
			SqlCommand sqlComm = new SqlCommand(string.Empty, conn);

			StringBuilder sb = new StringBuilder();
			sb.Append("update [_etblStatistics] set\n");

			bool First = true;
			foreach (string s in modifiedFields.FieldNames)
			{
				if (First)
				{
					sb.Append("\t ");
				}
				else
				{
					sb.Append("\t,");
				}
				sb.Append(s + " = @" + s + "\n");
				First = false;
			}

			sb.Append("where ");
			sb.Append("idStats = " + "@idStats" + "\n");
			sqlComm.CommandText = sb.ToString();

			foreach (string s in modifiedFields.FieldNames)
			{
				//	Replace a NullDate with a DBNull...
				if ((fields[s] is DateTime) && (DateTime)fields[s] == Defaults.NullDate)
				{
					sqlComm.Parameters.AddWithValue("@" + s, DBNull.Value);
				}
				else
				{
					sqlComm.Parameters.AddWithValue("@" + s, fields[s]);
				}
			}
			sqlComm.Parameters.AddWithValue("@" + "idStats", fields[IDSTATS]);

			//	If we are in the middle of a transaction, register it with the command...
			if (DatabaseContext.CommonDBTransaction != null)
			{
				sqlComm.Transaction = DatabaseContext.CommonDBTransaction;
			}

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			//	Open the connection if it is not already open...
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(sqlComm);
			}
			else
			{
				if (sqlComm.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStatistics");
			//	Get a shortcut to the connection
			SqlConnection conn = commConn;

			//	Create the command object...
			SqlCommand sqlComm = new SqlCommand(string.Empty, conn);

			//	Build the Delete SQL...
			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [_etblStatistics] where ");

			bool First = true;
			foreach (string s in readOnlyFields.FieldNames)
			{
				if (!First)
				{
					sb.Append("\n\t and ");
				}

				sb.Append(s + " = @" + s + "\n");
				First = false;
			}

			sqlComm.CommandText = sb.ToString();

			foreach (string s in readOnlyFields.FieldNames)
			{
				sqlComm.Parameters.AddWithValue("@" + s, fields[s]);
			}

			//	Open the connection if it is not already open...
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			//	If we are in the middle of a transaction, register it with the command...
			if (DatabaseContext.CommonDBTransaction != null)
			{
				sqlComm.Transaction = DatabaseContext.CommonDBTransaction;
			}

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(sqlComm);
			}
			else
			{
				if (sqlComm.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(long idStats)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblStatistics");
			//	Get a shortcut to the connection
			SqlConnection conn = commConn;

			//	Create the command object...
			SqlCommand sqlComm = new SqlCommand(string.Empty, conn);

			//	Build the Delete SQL...
			sqlComm.CommandText = "delete from [_etblStatistics] \r\n\t\t\t\twhere idStats = @idStats ";

			sqlComm.Parameters.AddWithValue("@idStats", idStats);

			//	Open the connection if it is not already open...
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}

			//	If we are in the middle of a transaction, register it with the command...
			if (DatabaseContext.CommonDBTransaction != null)
			{
				sqlComm.Transaction = DatabaseContext.CommonDBTransaction;
			}

			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(sqlComm);
			}
			else
			{
				if (sqlComm.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		#endregion

		#region Public Properties

		public long idStats
		{
			get { return Convert.ToInt64(readOnlyFields[IDSTATS]); }
			set { readOnlyFields[IDSTATS] = value; }
		}

		public DateTime dDateTimeStamp
		{
			get { return fields[DDATETIMESTAMP] == DBNull.Value ? Defaults.NullDate : (DateTime)fields[DDATETIMESTAMP]; }
			set { fields[DDATETIMESTAMP] = value; }
		}

		public object xContainer
		{
			get { return fields[XCONTAINER]; }
			set { fields[XCONTAINER] = value; }
		}

		public override object Clone()
		{
			DBStatistics stats = this.MemberwiseClone() as DBStatistics;
			stats.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			stats.mapFieldManager();
			return stats;
		}

		#endregion


	}
}
