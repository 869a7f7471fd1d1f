/*
 * Maps rows of the DrDiscHd table to an object whose column values live in the field collections
 * inherited from RecordWrapperBase, and builds the SQL for reading, listing, inserting, updating
 * and deleting those rows. A record is either filled from one row through GetRecord or Get, or
 * built empty by the constructor and written with Insert, which stores the new identity back into
 * the key field. Update writes only the columns in modifiedFields and keys on idDrDiscHd. Delete
 * keys on the columns in readOnlyFields. All commands join DatabaseContext.DBTransaction when one
 * is set, and every method except List opens a closed connection itself.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Data.SqlClient;
namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Holds one DrDiscHd row. The column-name constants serve as field keys, as SQL column names
	/// and, prefixed with @, as parameter names, so they must match the table exactly.
	/// </summary>
	internal class DBDrDiscHd: RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Declares every column with a typed default so the field collections hold an entry before
		/// any read. Strings start as string.Empty and dates start as Defaults.NullDate, which
		/// Insert and Update send as SQL NULL.
		/// </summary>
		public DBDrDiscHd()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DrDiscHd");
			fieldManager.Declare(IDDRDISCHD, 0);
			fieldManager.Declare(PLACE, string.Empty);
			fieldManager.Declare(POSITION, 0);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			fieldManager.Declare(DRDISCHD_IBRANCHID, 0);
			System.DateTime oDefault_DRDISCHD_DCREATEDDATE = Defaults.NullDate;
			fieldManager.Declare(DRDISCHD_DCREATEDDATE, oDefault_DRDISCHD_DCREATEDDATE);
			System.DateTime oDefault_DRDISCHD_DMODIFIEDDATE = Defaults.NullDate;
			fieldManager.Declare(DRDISCHD_DMODIFIEDDATE, oDefault_DRDISCHD_DMODIFIEDDATE);
			fieldManager.Declare(DRDISCHD_ICREATEDBRANCHID, 0);
			fieldManager.Declare(DRDISCHD_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(DRDISCHD_ICREATEDAGENTID, 0);
			fieldManager.Declare(DRDISCHD_IMODIFIEDAGENTID, 0);
            // The key is declared a second time with the third argument true, the form marked as
            // primary key. The idDrDiscHd property reads this column through readOnlyFields rather
            // than fields.
            fieldManager.Declare(IDDRDISCHD, 0, true);	// primary key
			// Gives the base class this table's name and names DrDiscHd_iBranchID as the branch
			// column.
			tableName = TABLENAME;
			branchIDFieldName = DRDISCHD_IBRANCHID;
		}

        /// <summary>
        /// Rejects a key of 0 before any query is built. Negative keys are not rejected here, and a
        /// key with no matching row surfaces as the not-found exception from Get(string).
        /// </summary>
        public static DBDrDiscHd GetRecord(System.Int32 idDrDiscHd)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating DrDiscHd from PK");
            if (idDrDiscHd == 0)
                throw new EvolutionDatabaseException("Cannot instantiate DrDiscHd with idDrDiscHd == 0");

            DBDrDiscHd record = new DBDrDiscHd();
            record.Get(idDrDiscHd);
            return record;
        }
		/// <summary>
		/// Turns the key into a where fragment. For 42 the criteria is idDrDiscHd = 42, padded with
		/// newlines and spaces; Get(string) appends it after where and trims it for its not-found
		/// message.
		/// </summary>
		public override void Get(int idDrDiscHd)
		{
			string criteria;
			criteria = string.Format(@"
				idDrDiscHd = {0} 
			", idDrDiscHd);
			Get(criteria);
		}

		/// <summary>
		/// Appends criteria verbatim after where, so it must be a complete SQL condition on
		/// unaliased DrDiscHd columns; there is no core alias in this query. Only the first row
		/// returned is read into the fields.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting DrDiscHd");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [DrDiscHd] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// This check runs after the command is built. Null or empty criteria would leave a
			// bare where, so it is rejected here.
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve DrDiscHd record without criteria");

			cmd.CommandText += criteria;
			if (conn==null)
				throw new EvolutionDatabaseException(
					"Record (DrDiscHd) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened here but not closed by this method, so it stays open for
			// later commands.
			if (conn.State==ConnectionState.Closed)
				conn.Open();
			// A SqlCommand on a connection with a pending local transaction must carry that
			// transaction, or SqlClient refuses to execute it.
			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing because, without multiple active result sets, a
			// connection allows only one open reader.
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("DrDiscHd record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// Read moves onto the single row, and readFields copies its columns into the
				// fields. The finally block closes the reader even when readFields throws.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Uses criteria as the whole where clause, with no joins or order.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from DrDiscHd");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
			"select top 1 idDrDiscHd from [DrDiscHd] core " + joins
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
			// ExecuteScalar gives null when no row matches, and that becomes -1. A found id is
			// unboxed straight to int.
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
		/// The same query with no order by clause.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing DrDiscHd");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
			"select * from [DrDiscHd] core " + joins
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
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into DrDiscHd");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder insertSql = new StringBuilder();
			insertSql.Append("insert into [DrDiscHd] (\n");
			// first puts a space instead of a comma before the opening column, so neither list
			// starts with a comma.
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

			// Dates still equal to Defaults.NullDate are sent as DBNull and stored as SQL NULL.
			// The date getters turn DBNull back into NullDate.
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
					"Record (DrDiscHd) cannot be inserted: database connection has not been initialised.");
			if (conn.State==ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity returns a decimal, hence Convert.ToInt32 rather than a cast. The new
			// key is stored in rawFields under idDrDiscHd.
			rawFields[IDDRDISCHD] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating DrDiscHd");
			
			if (modifiedFields.Count==0)
				return;
			// This method takes its connection from DatabaseContext.DBConnection directly rather
			// than from dbConn.
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder updateSql = new StringBuilder();
			updateSql.Append("update [DrDiscHd] set\n");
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
			updateSql.Append("idDrDiscHd = @idDrDiscHd\n");
			cmd.CommandText = updateSql.ToString();
			
			foreach (string column in modifiedFields.FieldNames)
			{
				if (fields[column] is DateTime && (DateTime)fields[column] == Defaults.NullDate)
					// insert nulls for date fields where applicable
					cmd.Parameters.AddWithValue("@" + column, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + column, fields[column]);
			}
			cmd.Parameters.AddWithValue("@idDrDiscHd", fields[IDDRDISCHD]);

			if (DatabaseContext.DBTransaction!=null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn==null)
				throw new EvolutionDatabaseException(
					"Record cannot be updated: database connection has not been initialised.");
			if (conn.State==ConnectionState.Closed)
				conn.Open();
			// When Defaults.OutputSqlToStream is set, the command goes to
			// Defaults.AddCommandToStream and is not executed here. In that mode the zero-rows
			// check never runs.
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
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from DrDiscHd");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			StringBuilder sDeleteSql = new StringBuilder();
			sDeleteSql.Append("delete from [DrDiscHd] where ");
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
		public static void Delete(System.Int32 idDrDiscHd)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from DrDiscHd");
			
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			cmd.CommandText = @"delete from [DrDiscHd] 
				where idDrDiscHd = @idDrDiscHd ";
			cmd.Parameters.AddWithValue("@idDrDiscHd", idDrDiscHd);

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
        /// Changing one of these names changes the column used in every query, parameter and
        /// accessor of this class.
        /// </summary>
        public const string TABLENAME = "DrDiscHd";
        public const string IDDRDISCHD = "idDrDiscHd";
        public const string PLACE = "Place";
        public const string POSITION = "Position";
        public const string DESCRIPTION = "Description";
        public const string DRDISCHD_IBRANCHID = "DrDiscHd_iBranchID";
        public const string DRDISCHD_DCREATEDDATE = "DrDiscHd_dCreatedDate";
        public const string DRDISCHD_DMODIFIEDDATE = "DrDiscHd_dModifiedDate";
        public const string DRDISCHD_ICREATEDBRANCHID = "DrDiscHd_iCreatedBranchID";
        public const string DRDISCHD_IMODIFIEDBRANCHID = "DrDiscHd_iModifiedBranchID";
        public const string DRDISCHD_ICREATEDAGENTID = "DrDiscHd_iCreatedAgentID";
        public const string DRDISCHD_IMODIFIEDAGENTID = "DrDiscHd_iModifiedAgentID";

        #endregion

		#region Accessors

        /// <summary>
        /// Reads and writes the key through readOnlyFields, not fields. The Int32 unboxing holds
        /// because the key is declared with an int default.
        /// </summary>
        public System.Int32 idDrDiscHd
        {
            get
            {
                return (System.Int32)readOnlyFields[IDDRDISCHD];
            }
            set
            {
                readOnlyFields[IDDRDISCHD] = value;
            }
        }

        /// <summary>
        /// A null value is stored as string.Empty. Any value longer than one character throws
        /// before the field changes, so "A" is stored and "AB" throws.
        /// </summary>
        public System.String Place
        {
            get
            {
                return (System.String)fields[PLACE];
            }
            set
            {
				if (value == null)
				{
					fields[PLACE] = string.Empty;
					return;
				}
                if (value.Length > 1)
                    throw new EvolutionDatabaseException(
                    "Property value could not be set. Database field 'Place' in table 'DrDiscHd' accepts a maximum character length of 1.");
                fields[PLACE] = value;
            }
        }
        public System.Int32 Position
        {
            get
            {
                return (System.Int32)fields[POSITION];
            }
            set
            {
                fields[POSITION] = value;
            }
        }
        /// <summary>
        /// Follows the same rules as Place with a limit of 30: 30 characters pass and 31 throw.
        /// </summary>
        public System.String Description
        {
            get
            {
                return (System.String)fields[DESCRIPTION];
            }
            set
            {
				if (value == null)
				{
					fields[DESCRIPTION] = string.Empty;
					return;
				}
                if (value.Length > 30)
                    throw new EvolutionDatabaseException(
                    "Property value could not be set. Database field 'Description' in table 'DrDiscHd' accepts a maximum character length of 30.");
                fields[DESCRIPTION] = value;
            }
        }
        public System.Int32 DrDiscHd_iBranchID
        {
            get
            {
                return (System.Int32)fields[DRDISCHD_IBRANCHID];
            }
            set
            {
                fields[DRDISCHD_IBRANCHID] = value;
            }
        }
        /// <summary>
        /// Read-only; a DBNull value comes back as Defaults.NullDate, so callers compare against
        /// NullDate instead of testing for null.
        /// </summary>
        public System.DateTime DrDiscHd_dCreatedDate
        {
            get
            {
                if (fields[DRDISCHD_DCREATEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (System.DateTime)fields[DRDISCHD_DCREATEDDATE];
            }
        }
        public System.DateTime DrDiscHd_dModifiedDate
        {
            get
            {
                if (fields[DRDISCHD_DMODIFIEDDATE] == DBNull.Value)
                    return Defaults.NullDate;
                else
                    return (System.DateTime)fields[DRDISCHD_DMODIFIEDDATE];
            }
        }
        /// <summary>
        /// The audit columns have getters only, so this class lets callers read them but not set
        /// them.
        /// </summary>
        public System.Int32 DrDiscHd_iCreatedBranchID
        {
            get
            {
                return (System.Int32)fields[DRDISCHD_ICREATEDBRANCHID];
            }
        }
        public System.Int32 DrDiscHd_iModifiedBranchID
        {
            get
            {
                return (System.Int32)fields[DRDISCHD_IMODIFIEDBRANCHID];
            }
        }
        public System.Int32 DrDiscHd_iCreatedAgentID
        {
            get
            {
                return (System.Int32)fields[DRDISCHD_ICREATEDAGENTID];
            }
        }
        public System.Int32 DrDiscHd_iModifiedAgentID
        {
            get
            {
                return (System.Int32)fields[DRDISCHD_IMODIFIEDAGENTID];
            }
        }

		#endregion

		#region ICloneable Members

		/// <summary>
		/// MemberwiseClone copies the fieldManager reference. Without replacing it, the clone and
		/// the original would share one set of field values, and a change to either would show in
		/// both.
		/// </summary>
		public override object Clone()
		{
			DBDrDiscHd clone = this.MemberwiseClone() as DBDrDiscHd;
			// make sure managed fields also get cloned, and remap value accessors
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	}
}
