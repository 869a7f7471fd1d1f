/*
 * Maps rows of the DrDiscMx table, which holds two integer positions and a double percentage plus
 * branch and audit columns, to an object backed by the field collections of RecordWrapperBase.
 * GetRecord and Get fill it from one row. GetID and List run ad hoc selects with caller-supplied
 * joins, filters and order. Insert writes the writable columns and captures the generated key,
 * Update sends only modified columns, and the two Delete methods remove a row by its read-only
 * columns or by key. Commands join DatabaseContext.DBTransaction when set, and all but List open a
 * closed connection before running.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Data.SqlClient;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Holds one DrDiscMx row. Its column constants double as field keys, SQL column names and
	/// @-prefixed parameter names.
	/// </summary>
	internal class DBDrDiscMx: RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Gives every column a typed default before any read; both dates start as
		/// Defaults.NullDate, which Insert and Update send as SQL NULL.
		/// </summary>
		public DBDrDiscMx()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DrDiscMx");
			fieldManager.Declare(IDDRDISCMX, 0);
			fieldManager.Declare(XPOS, 0);
			fieldManager.Declare(YPOS, 0);
			// The default is boxed as a double so the Percentage getter's cast to Double succeeds.
			// A plain 0 would box an int, and that cast would throw InvalidCastException.
			fieldManager.Declare(PERCENTAGE, (double)0);
			fieldManager.Declare(DRDISCMX_IBRANCHID, 0);
			System.DateTime oDefault_DRDISCMX_DCREATEDDATE = Defaults.NullDate;
			fieldManager.Declare(DRDISCMX_DCREATEDDATE, oDefault_DRDISCMX_DCREATEDDATE);
			System.DateTime oDefault_DRDISCMX_DMODIFIEDDATE = Defaults.NullDate;
			fieldManager.Declare(DRDISCMX_DMODIFIEDDATE, oDefault_DRDISCMX_DMODIFIEDDATE);
			fieldManager.Declare(DRDISCMX_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DRDISCMX_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DRDISCMX_ICREATEDAGENTID, 0);
			fieldManager.Declare(DRDISCMX_IMODIFIEDAGENTID, 0);
            // The key is declared a second time with the third argument true, marked as primary
            // key. The idDrDiscMx property goes through readOnlyFields for this column.
            fieldManager.Declare(IDDRDISCMX, 0, true);	// primary key
			// Gives the base class this table's name and names DrDiscMx_iBranchID as the branch
			// column.
			tableName = TABLENAME;
			branchIDFieldName = DRDISCMX_IBRANCHID;
		}

        /// <summary>
        /// Only a key of 0 is refused up front. Any other value, negative included, goes to Get,
        /// which throws if no row matches.
        /// </summary>
        public static DBDrDiscMx GetRecord(System.Int32 idDrDiscMx)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DrDiscMx from PK");
            if (idDrDiscMx == 0)
                throw new EvolutionDatabaseException("Cannot instantiate DrDiscMx with idDrDiscMx == 0");

            DBDrDiscMx record = new DBDrDiscMx();
            record.Get(idDrDiscMx);
            return record;
        }
		/// <summary>
		/// For 7 the criteria is idDrDiscMx = 7, surrounded by whitespace that Get(string) trims
		/// for its not-found message.
		/// </summary>
		public override void Get(int idDrDiscMx)
		{
			string criteria;
			criteria = string.Format(@"
				idDrDiscMx = {0} 
			", idDrDiscMx);
			Get(criteria);
		}

		/// <summary>
		/// The criteria string is appended after where unchanged and must be a full condition on
		/// unaliased DrDiscMx columns. Null or empty criteria is refused, and only the first row
		/// returned is loaded.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting DrDiscMx");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [DrDiscMx] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve DrDiscMx record without criteria");

			cmd.CommandText += criteria;
			if (conn==null)
				throw new EvolutionDatabaseException(
					"Record (DrDiscMx) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened when closed and left open after this method returns.
			if (conn.State==ConnectionState.Closed)
				conn.Open();
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless the command carries that transaction.
			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the connection is free for the next command.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("DrDiscMx record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader whether or not readFields succeeds.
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

		/// <summary>
		/// Treats criteria as the where clause, with no joins and no order.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from DrDiscMx");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
			"select top 1 idDrDiscMx from [DrDiscMx] core " + joins
			+ (filters.Length > 0 ? " where " + filters : string.Empty)
			+ (order.Length > 0 ? " order by " + order : string.Empty)
			, conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn==null)
				throw new EvolutionDatabaseException(
					"Record cannot be retrieved: database connection has not been initialised.");

			object result = null;
			if (conn.State==ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// No matching row gives a null scalar, which is returned as -1. Otherwise the value is
			// unboxed as int.
			result = cmd.ExecuteScalar();
			if (result==null)
			{
				return -1;
			}
			else
			{
				return (int)result;
			}
		}

		/// <summary>
		/// Lists without any order by clause.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing DrDiscMx");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
			"select * from [DrDiscMx] core " + joins
			+ (filters.Length > 0 ? " where " + filters : string.Empty)
			+ (order.Length > 0 ? " order by " + order : string.Empty)
			, conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dt = new DataTable();
			adapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			adapter.Fill(dt);
			return dt;
		}

		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into DrDiscMx");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder insertSql = new StringBuilder();
			insertSql.Append("insert into [DrDiscMx] (\n");
			bool first = true;
			foreach (string column in writableFields.FieldNames)
			{
				if (first)
					insertSql.Append("\t ");
				else
					insertSql.Append("\t,");
				insertSql.Append(column + "\n");
				first = false;
			}
			insertSql.Append(")\nvalues (\n");
			first = true;
			foreach (string column in writableFields.FieldNames)
			{
				if (first)
					insertSql.Append("\t @");
				else
					insertSql.Append("\t,@");
				insertSql.Append(column + "\n");
				first = false;
			}
			insertSql.Append(")\nselect scope_identity() ");
			cmd.CommandText = insertSql.ToString();

			// Any date still at Defaults.NullDate is bound as DBNull and stored as SQL NULL.
			foreach (string column in writableFields.FieldNames)
			{
				if (fields[column] is DateTime && (DateTime)fields[column] == Defaults.NullDate)
					// insert nulls for date fields where applicable
					cmd.Parameters.AddWithValue("@" + column, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + column, fields[column]);
			}

			if (conn==null)
				throw new EvolutionDatabaseException(
					"Record (DrDiscMx) cannot be inserted: database connection has not been initialised.");
			if (conn.State==ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity comes back as a decimal, so Convert.ToInt32 is used. The resulting
			// key goes into rawFields under idDrDiscMx.
			rawFields[IDDRDISCMX] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating DrDiscMx");
			
			if (modifiedFields.Count==0)
				return;
			// The connection here comes from DatabaseContext.DBConnection directly rather than
			// from dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder updateSql = new StringBuilder();
			updateSql.Append("update [DrDiscMx] set\n");
			bool first = true;
			foreach (string column in modifiedFields.FieldNames)
			{
				if (first)
					updateSql.Append("\t ");
				else
					updateSql.Append("\t,");
				updateSql.Append(column + " = @" + column + "\n");
				first = false;
			}
			updateSql.Append("where ");
			updateSql.Append("idDrDiscMx = @idDrDiscMx\n");
			cmd.CommandText = updateSql.ToString();
			
			foreach (string column in modifiedFields.FieldNames)
			{
				if (fields[column] is DateTime && (DateTime)fields[column] == Defaults.NullDate)
					// insert nulls for date fields where applicable
					cmd.Parameters.AddWithValue("@" + column, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + column, fields[column]);
			}
			cmd.Parameters.AddWithValue("@idDrDiscMx", fields[IDDRDISCMX]);

			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn==null)
				throw new EvolutionDatabaseException(
					"Record cannot be updated: database connection has not been initialised.");
			if (conn.State==ConnectionState.Closed)
				conn.Open();
			// With Defaults.OutputSqlToStream set, the command is passed to
			// Defaults.AddCommandToStream and not executed here, so no zero-rows check happens.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if(cmd.ExecuteNonQuery()==0) 
			{
				throw new EvolutionDatabaseException(
					"No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from DrDiscMx");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder sDeleteSql = new StringBuilder();
			sDeleteSql.Append("delete from [DrDiscMx] where ");
			bool first = true;
			foreach(string column in readOnlyFields.FieldNames)
			{
				if (!first)
					sDeleteSql.Append("\n\t and ");
				sDeleteSql.Append(column + " = @" + column + "\n");
				first = false;
			}
			cmd.CommandText = sDeleteSql.ToString();
			foreach (string column in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + column, fields[column]);
			}

			if (conn==null)
				throw new EvolutionDatabaseException(
					"Record cannot be deleted: database connection has not been initialised.");
			if (conn.State==ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else 
				if(cmd.ExecuteNonQuery()==0) 
			{
				throw new EvolutionDatabaseException(
					"No records affected! The original record has probably been removed.");
			}
		}

		[DebuggerStepThrough()]
		public static void Delete(System.Int32 idDrDiscMx)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from DrDiscMx");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			cmd.CommandText = @"delete from [DrDiscMx] 
				where idDrDiscMx = @idDrDiscMx ";
			cmd.Parameters.AddWithValue("@idDrDiscMx", idDrDiscMx);

			if (conn==null)
				throw new EvolutionDatabaseException(
					"Record cannot be deleted: database connection has not been initialised.");
			if (conn.State==ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else 
				if(cmd.ExecuteNonQuery()==0) 
			{
				throw new EvolutionDatabaseException(
					"No records affected! The original record has probably been removed.");
			}
		}

		#region Constants

        /// <summary>
        /// Renaming one of these changes the column used by every query, parameter and accessor in
        /// this class.
        /// </summary>
        public const string TABLENAME = "DrDiscMx";
        public const string IDDRDISCMX = "idDrDiscMx";
        public const string XPOS = "XPos";
        public const string YPOS = "YPos";
        public const string PERCENTAGE = "Percentage";
        public const string DRDISCMX_IBRANCHID = "DrDiscMx_iBranchID";
        public const string DRDISCMX_DCREATEDDATE = "DrDiscMx_dCreatedDate";
        public const string DRDISCMX_DMODIFIEDDATE = "DrDiscMx_dModifiedDate";
        public const string DRDISCMX_ICREATEDBRANCHID = "DrDiscMx_iCreatedBranchID";
        public const string DRDISCMX_IMODIFIEDBRANCHID = "DrDiscMx_iModifiedBranchID";
        public const string DRDISCMX_ICREATEDAGENTID = "DrDiscMx_iCreatedAgentID";
        public const string DRDISCMX_IMODIFIEDAGENTID = "DrDiscMx_iModifiedAgentID";

        #endregion

		#region Accessors

        /// <summary>
        /// The key lives in readOnlyFields. Its int default from the constructor keeps the Int32
        /// unboxing valid.
        /// </summary>
        public System.Int32 idDrDiscMx
        {
            get
            {
                return (System.Int32)readOnlyFields[IDDRDISCMX];
            }
            set
            {
                readOnlyFields[IDDRDISCMX] = value;
            }
        }
        /// <summary>
        /// XPos and YPos accept any int with no range check.
        /// </summary>
        public System.Int32 XPos
        {
            get
            {
                return (System.Int32)fields[XPOS];
            }
            set
            {
                fields[XPOS] = value;
            }
        }
        public System.Int32 YPos
        {
            get
            {
                return (System.Int32)fields[YPOS];
            }
            set
            {
                fields[YPOS] = value;
            }
        }
        /// <summary>
        /// Accepts any double with no range check. The getter's cast depends on the stored value
        /// staying a boxed double.
        /// </summary>
        public System.Double Percentage
        {
            get
            {
                return (System.Double)fields[PERCENTAGE];
            }
            set
            {
                fields[PERCENTAGE] = value;
            }
        }
        public System.Int32 DrDiscMx_iBranchID
        {
            get
            {
                return (System.Int32)fields[DRDISCMX_IBRANCHID];
            }
            set
            {
                fields[DRDISCMX_IBRANCHID] = value;
            }
        }
        /// <summary>
        /// Read-only; DBNull is turned into Defaults.NullDate so callers never see a null date.
        /// </summary>
        public System.DateTime DrDiscMx_dCreatedDate
        {
            get
            {
                if (fields[DRDISCMX_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (System.DateTime)fields[DRDISCMX_DCREATEDDATE];
            }
        }
        public System.DateTime DrDiscMx_dModifiedDate
        {
            get
            {
                if (fields[DRDISCMX_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (System.DateTime)fields[DRDISCMX_DMODIFIEDDATE];
            }
        }
        /// <summary>
        /// The audit columns expose getters only and cannot be set through this class.
        /// </summary>
        public System.Int32 DrDiscMx_iCreatedBranchID
        {
            get
            {
                return (System.Int32)fields[DRDISCMX_ICREATEDBRANCHID];
            }
        }
        public System.Int32 DrDiscMx_iModifiedBranchID
        {
            get
            {
                return (System.Int32)fields[DRDISCMX_IMODIFIEDBRANCHID];
            }
        }
        public System.Int32 DrDiscMx_iCreatedAgentID
        {
            get
            {
                return (System.Int32)fields[DRDISCMX_ICREATEDAGENTID];
            }
        }
        public System.Int32 DrDiscMx_iModifiedAgentID
        {
            get
            {
                return (System.Int32)fields[DRDISCMX_IMODIFIEDAGENTID];
            }
        }

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Replacing the field manager keeps the clone from sharing field values with the original,
		/// since MemberwiseClone copies only the reference.
		/// </summary>
		public override object Clone()
		{
			DBDrDiscMx clone = this.MemberwiseClone() as DBDrDiscMx;
			// make sure managed fields also get cloned, and remap value accessors
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	}
}
