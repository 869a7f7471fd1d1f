/*
 * Wraps one row of the SerialMF table as a record object. Its column values live in field
 * collections that the base class manages, and the column-name constants key those collections. A
 * new instance declares every column with a default. Get then fills it from the first matching row
 * through the shared connection. Insert, Update and the instance Delete write it back using the
 * writable, modified and read-only field sets in turn. The static GetID, List and Delete(int) work
 * on the table without an instance. Each command joins DatabaseContext.DBTransaction when one is
 * set, and Update and both Deletes send the command to a stream instead of running it when
 * Defaults.OutputSqlToStream is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using SyreTra;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Generated wrapper around database table [SerialMF].
	/// </summary>
	internal class DBSerialMF : RecordWrapperBase, ICacheable
	{
		#region Constructor & Database retrieval

		/// <summary>
		/// Table name, assigned to tableName in the constructor.
		/// </summary>
		public const string TABLENAME = "SerialMF";

		/// <summary>
		/// Each constant is both the key into the field collections and the literal SQL column and
		/// parameter name used by Insert, Update and Delete, so it must match the database column
		/// exactly.
		/// </summary>
		public const string SERIALCOUNTER = "SerialCounter";
		public const string SERIALNUMBER = "SerialNumber";
		public const string SNSTOCKLINK = "SNStockLink";
		public const string SNDATELMOVE = "SNDateLMove";
		public const string CURRENTLOC = "CurrentLoc";
		public const string CURRENTACCLINK = "CurrentAccLink";
		public const string ISNLOTID = "iSNLotID";
		public const string ISNMFPID = "iSNMFPID";
		public const string ISNMFPLINEID = "iSNMFPLineID";
		public const string SERIALMF_IBRANCHID = "SerialMF_iBranchID";
		public const string SERIALMF_DCREATEDDATE = "SerialMF_dCreatedDate";
		public const string SERIALMF_DMODIFIEDDATE = "SerialMF_dModifiedDate";
		public const string SERIALMF_ICREATEDBRANCHID = "SerialMF_iCreatedBranchID";
		public const string SERIALMF_IMODIFIEDBRANCHID = "SerialMF_iModifiedBranchID";
		public const string SERIALMF_ICREATEDAGENTID = "SerialMF_iCreatedAgentID";
		public const string SERIALMF_IMODIFIEDAGENTID = "SerialMF_iModifiedAgentID";
		public const string ISNBINLOCATIONID = "iSNBinLocationID";

		public DBSerialMF() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SerialMF");

			// Defaults for a fresh record: numeric columns start as a boxed 0, strings as empty,
			// and dates as Defaults.NullDate, which Insert and Update later send as NULL.
			fieldManager.Declare(SERIALCOUNTER, (object)0);
			fieldManager.Declare(SERIALNUMBER, string.Empty);
			fieldManager.Declare(SNSTOCKLINK, (object)0);
			fieldManager.Declare(SNDATELMOVE, Defaults.NullDate);
			fieldManager.Declare(CURRENTLOC, (object)0);
			fieldManager.Declare(CURRENTACCLINK, (object)0);
			fieldManager.Declare(ISNLOTID, (object)0);
			fieldManager.Declare(ISNMFPID, (object)0);
			// Declared as a long 0 rather than a boxed int; the iSNMFPLineID getter uses
			// Convert.ToInt64, so either boxed type reads back correctly.
			fieldManager.Declare(ISNMFPLINEID, (long)0);
			fieldManager.Declare(SERIALMF_IBRANCHID, (object)0);
			fieldManager.Declare(SERIALMF_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(SERIALMF_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(SERIALMF_ICREATEDBRANCHID, (object)0);
			fieldManager.Declare(SERIALMF_IMODIFIEDBRANCHID, (object)0);
			fieldManager.Declare(SERIALMF_ICREATEDAGENTID, (object)0);
			fieldManager.Declare(SERIALMF_IMODIFIEDAGENTID, (object)0);
			fieldManager.Declare(ISNBINLOCATIONID, (object)0);

			// SerialCounter is declared a second time with a true flag; the SerialCounter property
			// goes through readOnlyFields, and Delete builds its where clause from readOnlyFields.
			fieldManager.Declare(SERIALCOUNTER, (object)0, true);

			// Tells the base class which table this wrapper maps and which column holds the branch
			// id.
			tableName = TABLENAME;
			branchIDFieldName = SERIALMF_IBRANCHID;
		}

		/// <summary>
		///	Factory method retrieves a record with the specified primary key from the database 
		/// and returns a new instance of the <see cref="DBSerialMF"/> class.
		/// </summary>
		/// <param name="serialCounter">The <c>SerialCounter</c> value by which to retrieve the record.</param>
		/// <returns>The new instance.</returns>
		public static DBSerialMF GetRecord(int serialCounter)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SerialMF from PK");

			// A zero key is rejected before any query runs.
			if (serialCounter == 0) throw new EvolutionDatabaseException("Cannot instantiate SerialMF with serialCounter == 0");

			DBSerialMF result = new DBSerialMF();
			// If no row matches, Get throws and the caller receives no object.
			result.Get(serialCounter);

			return result;
		}

		/// <summary>
		/// Retrieves a record from the database as specified by the <paramref name="serialCounter"/> PK value. This method is intended to be called
		/// at the time of construction.
		/// </summary>
		public override void Get(int serialCounter)
		{
			string criteria = null;
			// The integer key is formatted straight into text, e.g. 42 becomes "SerialCounter =
			// 42" with surrounding whitespace, and Get(string) appends it after "where ".
			criteria = string.Format(@"
				SerialCounter = {0} 
			", serialCounter);

			Get(criteria);
		}


		/// <summary>
		/// Retrieves a record from the database as specified by the <paramref name="criteria"/> expression. This method is intended to be called
		/// at the time of construction.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting SerialMF");

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The command text ends in "where ", so criteria must be a complete SQL condition; the
			// connection is shared with the other methods through RecordWrapperBase.dbConn.
			SqlCommand cmd = new SqlCommand("select top 1 * from [SerialMF] where ", dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria would leave a dangling "where", so they are refused before
			// the connection is touched.
			if (criteria == null || criteria == string.Empty) throw new EvolutionException("Cannot retrieve SerialMF record without criteria");

			cmd.CommandText += criteria;

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record (SerialMF) cannot be retrieved: database connection has not been initialised.");
			}

			// Only a closed connection is opened, and nothing here closes it again, so it stays
			// open for later calls.
			if (dbConn.State == ConnectionState.Closed)
			{
			    dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// HasRows is checked before Read so that a missing record closes the reader and raises
			// an exception naming the trimmed criteria, e.g. "SerialCounter = 42".
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (reader.HasRows == false)
			{
				reader.Close();
				throw new EvolutionDatabaseException("SerialMF record with '{0}' was not found.", criteria.Trim());
			}
			// The finally block closes the reader even if readFields throws; a SqlConnection
			// without multiple active result sets accepts no other command while a reader is open
			// on it.
			try
			{
				reader.Read();
				this.readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		#endregion

		#region Public class methods

		/// <summary>
		/// Retrieves the relevant PK value from the table that matches the <c>criteria</c> parameter.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
			{ return GetID(string.Empty, criteria, string.Empty); }

		/// <summary>
		/// Retrieves the relevant PK value from the table as specified by the <c>criteria</c> parameter.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from SerialMF");

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// Builds "select top 1 SerialCounter from [SerialMF] core" followed by the raw joins
			// and an optional where and order by. The alias core lets joins and filters name this
			// table's columns. filters and order must not be null, since their Length is read.
			SqlCommand cmd = new SqlCommand(
				"select top 1 SerialCounter " + 
                  "from [SerialMF] core " +
				joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0   ? " order by " + order : string.Empty),
				dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object result = null;

			if (dbConn.State == ConnectionState.Closed)
			{
			    dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			result = cmd.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, which becomes -1; zero is never used
			// as the not-found value.
			if (result == null) return -1;

			// This is an unboxing cast, so it relies on SerialCounter coming back as an int.
			return (int)result;
		}

		/// <summary>
		/// Retrieves a <c>DataTable</c> containing a list of <see cref="DBSerialMF"/> objects that match the criteria specified by the <c>filters</c> parameter.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Same as the three-argument overload with no ordering.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Retrieves a <c>DataTable</c> containing a list of <see cref="DBSerialMF"/> objects that match the criteria specified by the <c>filters</c> parameter.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing SerialMF");

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// Same text composition as GetID, but it selects every column and has no top limit.
			SqlCommand cmd = new SqlCommand(
				"select * from [SerialMF] core " +
				joins + 
				(filters.Length > 0 ? " where " + filters : string.Empty) +
				(order.Length > 0   ? " order by " + order : string.Empty), 
				dbConn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// DataAdapter.Fill opens a closed connection for the duration of the fill and closes
			// it again.
			SqlDataAdapter ds = new SqlDataAdapter();
			DataTable result = new DataTable();

			ds.SelectCommand = cmd;

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// The table gets one row per match and is empty, not null, when nothing matches.
			ds.Fill(result);

			return result;
		}

		/// <summary>
		/// Inserts a new <see cref="DBSerialMF"/> record to the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into SerialMF");
			
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder sqlCmd = new StringBuilder();

			// Column and parameter lists both come from writableFields in the same order. For
			// fields A and B the text is "insert into [SerialMF] (\n\t A\n\t,B\n)\nvalues (\n\t
			// @A\n\t,@B\n)\nselect scope_identity()". The first flag keeps the comma off the first
			// entry.
			sqlCmd.Append("insert into [SerialMF] (\n");
			bool first = true;
			foreach (string prop in writableFields.FieldNames)
			{
				if (first)
				{
					sqlCmd.Append("\t ");
				}
				else
				{
					sqlCmd.Append("\t,");
				}

				sqlCmd.Append(prop + "\n");
				first = false;
			}
			sqlCmd.Append(")\nvalues (\n");

			first = true;
			foreach (string prop in writableFields.FieldNames)
			{
				if (first)
				{
					sqlCmd.Append("\t @");
				}
				else
				{
					sqlCmd.Append("\t,@");
				}

				sqlCmd.Append(prop + "\n");
				first = false;
			}

			// The trailing select returns the identity generated by this insert in the same batch,
			// which ExecuteScalar reads.
			sqlCmd.Append(")\nselect scope_identity() ");

			cmd.CommandText = sqlCmd.ToString();
					
			foreach (string name in writableFields.FieldNames)
			{
				// The NullDate sentinel is sent as DBNull so the column is stored as NULL; every
				// other value is passed as is.
				if (fields[name] is DateTime && (DateTime)fields[name] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + name, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + name, fields[name]);
			}
			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record (SerialMF) cannot be inserted: database connection has not been initialised.");
			}

			if (dbConn.State == ConnectionState.Closed)
			{
			    dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SCOPE_IDENTITY comes back as a decimal, hence Convert.ToInt32. Writing into
			// rawFields makes the new key visible through SerialCounter after the insert.
			rawFields[SERIALCOUNTER] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Updates an existing <see cref="DBSerialMF"/> record in the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating SerialMF");

			// With no modified fields there is nothing to set, so no statement is built or run.
			if (modifiedFields.Count == 0) return;

			// Update takes its connection from DatabaseContext.DBConnection, while the other
			// methods use RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder sqlCmd = new StringBuilder();

			sqlCmd.Append("update [SerialMF] set\n");
			bool first = true;
			foreach (string prop in modifiedFields.FieldNames)
			{
				if (first)
				{
					sqlCmd.Append("\t ");
				}
				else
				{
					sqlCmd.Append("\t,");
				}

				// Each modified column becomes "Col = @Col". The key goes only in the where
				// clause, bound from fields[SERIALCOUNTER].
				sqlCmd.Append(prop + " = @" + prop + "\n");
				first = false;
			}
			sqlCmd.Append("where ");
			sqlCmd.Append("SerialCounter = @SerialCounter\n");

			cmd.CommandText = sqlCmd.ToString();
					
			foreach (string name in modifiedFields.FieldNames)
			{
                // Dates equal to NullDate are written as NULL, as in Insert.
                if (fields[name] is DateTime && (DateTime)fields[name] == Defaults.NullDate)
                    cmd.Parameters.AddWithValue("@" + name, DBNull.Value);
                else
				    cmd.Parameters.AddWithValue("@" + name, fields[name]);
			}
			cmd.Parameters.AddWithValue("@SerialCounter", fields[SERIALCOUNTER]);
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (dbConn.State == ConnectionState.Closed)
			{
			    dbConn.Open();
			}

			// In stream mode the command is handed to Defaults.AddCommandToStream and returns
			// unexecuted, so the row-count check below is skipped.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}
							
			int rowsAffected = cmd.ExecuteNonQuery();
			// Zero affected rows means no row had this SerialCounter, and it is reported as an
			// exception rather than ignored.
			if (rowsAffected == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		/// <summary>
		/// Deletes the current <see cref="DBSerialMF"/> record from the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from SerialMF");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", dbConn);
			StringBuilder sqlCmd = new StringBuilder();

			sqlCmd.Append("delete from [SerialMF] where ");

			bool first = true;
			// The where clause ANDs together every read-only field, e.g. with only SerialCounter
			// it reads "delete from [SerialMF] where SerialCounter = @SerialCounter". These values
			// are bound without the NullDate mapping.
			foreach (string prop in readOnlyFields.FieldNames)
			{
				if (!first)
				{
					sqlCmd.Append("\n\t and ");
				}

				sqlCmd.Append(prop + " = @" + prop + "\n");
				first = false;
			}

			cmd.CommandText = sqlCmd.ToString();
					
			foreach (string name in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + name, fields[name]);
			}

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (dbConn.State == ConnectionState.Closed)
			{
			    dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Stream mode queues the delete without running it, as in Update.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(cmd);
				return;
			}
							
			int rowsAffected = cmd.ExecuteNonQuery();
			if (rowsAffected == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		/// <summary>
		/// Deletes the <see cref="DBSerialMF"/> record from the database as specified by the PK values.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int serialCounter)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from SerialMF");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", dbConn);

			// Deletes by key without loading the record; the key is bound as a parameter.
			cmd.CommandText = @"delete from [SerialMF] 
				where SerialCounter = @SerialCounter ";
			cmd.Parameters.AddWithValue("@SerialCounter", serialCounter);

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (dbConn.State == ConnectionState.Closed)
			{
			    dbConn.Open();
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
							
			int rowsAffected = cmd.ExecuteNonQuery();
			if (rowsAffected == 0) throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}
		#endregion

		#region Public properties

		public int SerialCounter
		{
			// The key is read and written through readOnlyFields, not through fields.
			get {return (int)readOnlyFields[SERIALCOUNTER];}
			set {readOnlyFields[SERIALCOUNTER] = value;}
		}
		public string SerialNumber
		{
			get {return (string)fields[SERIALNUMBER];}
			// Null is stored as an empty string, and more than 30 characters throws before any
			// assignment; exactly 30 is accepted.
			set {if (value == null) value = string.Empty; else if (value.Length > 30) throw new EvolutionDatabaseException("Property value could not be set. Database field 'SerialNumber' in table 'SerialMF' accepts a maximum character length of 30."); fields[SERIALNUMBER] = value;}
		}
		public int SNStockLink
		{
			get {return (int)fields[SNSTOCKLINK];}
			set {fields[SNSTOCKLINK] = value;}
		}
		public DateTime SNDateLMove
		{
			// A database NULL reads back as Defaults.NullDate, so callers test against NullDate,
			// and setting NullDate is written back as NULL.
			get {if (fields[SNDATELMOVE] == System.DBNull.Value) return SyreTra.Defaults.NullDate; return (DateTime)fields[SNDATELMOVE];}
			set {fields[SNDATELMOVE] = value;}
		}
		public int CurrentLoc
		{
			get {return (int)fields[CURRENTLOC];}
			set {fields[CURRENTLOC] = value;}
		}
		public int CurrentAccLink
		{
			get {return (int)fields[CURRENTACCLINK];}
			set {fields[CURRENTACCLINK] = value;}
		}
		public int iSNLotID
		{
			get {return (int)fields[ISNLOTID];}
			set {fields[ISNLOTID] = value;}
		}
		public int iSNMFPID
		{
			get {return (int)fields[ISNMFPID];}
			set {fields[ISNMFPID] = value;}
		}
		public long iSNMFPLineID
		{
			// Convert.ToInt64 accepts the long default as well as whatever numeric type readFields
			// stored.
			get {return Convert.ToInt64(fields[ISNMFPLINEID]);}
			set {fields[ISNMFPLINEID] = value;}
		}
		public int SerialMF_iBranchID
		{
			get {return (int)fields[SERIALMF_IBRANCHID];}
			set {fields[SERIALMF_IBRANCHID] = value;}
		}
		/// <summary>
		/// The created/modified date, branch and agent columns have getters only, so this class
		/// never assigns them except by loading a row.
		/// </summary>
		public DateTime SerialMF_dCreatedDate
		{
			get {if (fields[SERIALMF_DCREATEDDATE] == System.DBNull.Value) return SyreTra.Defaults.NullDate; return (DateTime)fields[SERIALMF_DCREATEDDATE];}
		}
		public DateTime SerialMF_dModifiedDate
		{
			get {if (fields[SERIALMF_DMODIFIEDDATE] == System.DBNull.Value) return SyreTra.Defaults.NullDate; return (DateTime)fields[SERIALMF_DMODIFIEDDATE];}
		}
		public int SerialMF_iCreatedBranchID
		{
			get {return (int)fields[SERIALMF_ICREATEDBRANCHID];}
		}
		public int SerialMF_iModifiedBranchID
		{
			get {return (int)fields[SERIALMF_IMODIFIEDBRANCHID];}
		}
		public int SerialMF_iCreatedAgentID
		{
			get {return (int)fields[SERIALMF_ICREATEDAGENTID];}
		}
		public int SerialMF_iModifiedAgentID
		{
			get {return (int)fields[SERIALMF_IMODIFIEDAGENTID];}
		}
		public int iSNBinLocationID
		{
			get {return (int)fields[ISNBINLOCATIONID];}
			set {fields[ISNBINLOCATIONID] = value;}
		}
		#endregion

		public override object Clone()
		{
			// MemberwiseClone copies the fieldManager reference, so the copy gets its own field
			// manager from fieldManager.Clone(), and mapFieldManager then runs on the copy.
			DBSerialMF result = this.MemberwiseClone() as DBSerialMF;
			result.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			result.mapFieldManager();

			return result;
		}
	}

}
