/*
 * Wraps one row of the _btblSerialNumberLink table. The constructor declares each column with a
 * default in the inherited field manager. Get or GetRecord fill those fields from a select, and
 * Insert, Update and Delete write them back with parameterised SQL. Static GetID and List query
 * the table with join, filter and order text from the caller and return one ID or a DataTable.
 * Commands use RecordWrapperBase.dbConn, except Update, which uses DatabaseContext.DBConnection,
 * and they enlist DatabaseContext.DBTransaction whenever it is set. Defaults.NullDate stands in
 * for a SQL NULL date in both directions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;

namespace SyreTra.Internal.Database {
	/// <summary>
	/// Encapsulates the database functionality for _btblSerialNumberLink
	/// </summary>
	internal class DBSerialNumberLink : RecordWrapperBase, ICacheable {

		#region Constants

		public const string TABLENAME = "_btblSerialNumberLink";
		
		/// <summary>
		/// Each value is the exact column name. Insert, Update and Delete paste field names
		/// straight into the SQL and prefix them with @ to form parameter names, so renaming one
		/// here changes the generated SQL.
		/// </summary>
		public const string IDSERIALNUMBERLINK = "IDSerialNumberLink";
		public const string ISERIALNUMBERGROUPID = "iSerialNumberGroupID";
		public const string ISERIALMFID = "iSerialMfID";
		public const string _BTBLSERIALNUMBERLINK_IBRANCHID = "_btblSerialNumberLink_iBranchID";
		public const string _BTBLSERIALNUMBERLINK_DCREATEDDATE = "_btblSerialNumberLink_dCreatedDate";
		public const string _BTBLSERIALNUMBERLINK_DMODIFIEDDATE = "_btblSerialNumberLink_dModifiedDate";
		public const string _BTBLSERIALNUMBERLINK_ICREATEDBRANCHID = "_btblSerialNumberLink_iCreatedBranchID";
		public const string _BTBLSERIALNUMBERLINK_IMODIFIEDBRANCHID = "_btblSerialNumberLink_iModifiedBranchID";
		public const string _BTBLSERIALNUMBERLINK_ICREATEDAGENTID = "_btblSerialNumberLink_iCreatedAgentID";
		public const string _BTBLSERIALNUMBERLINK_IMODIFIEDAGENTID = "_btblSerialNumberLink_iModifiedAgentID";
		#endregion

		#region Constructor

        
        public DBSerialNumberLink() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SerialNumberLink");
				// Declare the fields
			fieldManager.Declare(IDSERIALNUMBERLINK, 0);
			fieldManager.Declare(ISERIALNUMBERGROUPID, 0);
			fieldManager.Declare(ISERIALMFID, 0);
			fieldManager.Declare(_BTBLSERIALNUMBERLINK_IBRANCHID, 0);
			// The date columns start at Defaults.NullDate rather than a real date. Insert and
			// Update send that value as DBNull, so an unset date is stored as NULL.
			fieldManager.Declare(_BTBLSERIALNUMBERLINK_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLSERIALNUMBERLINK_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLSERIALNUMBERLINK_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLSERIALNUMBERLINK_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLSERIALNUMBERLINK_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLSERIALNUMBERLINK_IMODIFIEDAGENTID, 0);
				// Identify primary keys
			fieldManager.Declare(IDSERIALNUMBERLINK, 0, true);
			
			// Stores the table name and the branch column name in the base-class fields tableName
			// and branchIDFieldName.
			tableName = TABLENAME;
			branchIDFieldName = _BTBLSERIALNUMBERLINK_IBRANCHID;
		}

		#endregion
		
		#region Static Methods
        
        /// <summary>
        /// Static factory that builds an empty record and loads it by primary key. For example,
        /// GetRecord(42) runs Get(42), which selects the row where IDSerialNumberLink = 42.
        /// </summary>
        public static DBSerialNumberLink GetRecord(int iDSerialNumberLink) {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating SerialNumberLink from PK");

			// An ID of 0 is rejected before any query runs, because 0 is the default that the
			// constructor gives the key.
			if (iDSerialNumberLink == 0)
				throw new EvolutionDatabaseException("Cannot instantiate SerialNumberLink with iDSerialNumberLink == 0");

            DBSerialNumberLink record = new DBSerialNumberLink();
			record.Get(iDSerialNumberLink);
			return record;
		}
		#endregion
		
		#region Single Record Methods
		
		/// <summary>
		/// Formats the key into a criteria fragment and hands it to Get(string). The surrounding
		/// whitespace and newlines are harmless in SQL and are trimmed from the not-found message.
		/// </summary>
		public override void Get(int iDSerialNumberLink) {
            string criteria = string.Empty;
            criteria = string.Format(@"
				IDSerialNumberLink = {0} 
			", iDSerialNumberLink);
            Get(criteria);
		}

        /// <summary>
        /// Loads the first row matching a raw WHERE fragment into this record's fields. The
        /// fragment is appended after "where ", so it must be a complete condition without the
        /// keyword. It throws if the criteria are empty, if there is no connection, or if no row
        /// matches.
        /// </summary>
        public override void Get(string criteria) {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblSerialNumberLink");

            SqlConnection connection = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("select top 1 * from [_btblSerialNumberLink] where ", connection);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (string.IsNullOrEmpty(criteria))
                throw new EvolutionException("Cannot retrieve _btblSerialNumberLink record without criteria");

            cmd.CommandText += criteria;

            if (connection == null)
                throw new EvolutionDatabaseException("Record (_btblSerialNumberLink) cannot be retrieved: database connection has not been initialised.");

            if (connection.State == ConnectionState.Closed)
                connection.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            // SingleRow tells the provider that one row is enough, which matches the "top 1" in
            // the select.
            SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

            // The reader is closed before throwing on this path, because the try/finally below
            // only covers the path where a row exists.
            if (!reader.HasRows) {
                reader.Close();
				throw new EvolutionDatabaseException("SerialNumberLink record with '{0}' was not found.", criteria.Trim());
            }

            try {
                reader.Read();
                // Copies the current row into the field collections through the inherited
                // readFields.
                this.readFields(reader);
            } finally {
                reader.Close();
            }
        }

        #endregion

		#region Collection Methods

		[DebuggerStepThrough]
		public static int GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}

        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order) {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblSerialNumberLink");

            SqlConnection connection = RecordWrapperBase.dbConn;
            // The table is aliased as core so that joins, filters and order can qualify columns.
            // For example, filters "core.iSerialMfID = 5" and order "core.IDSerialNumberLink desc"
            // give "... core  where core.iSerialMfID = 5 order by core.IDSerialNumberLink desc".
            // An empty string drops its clause entirely.
            SqlCommand cmd = new SqlCommand("select top 1 IDSerialNumberLink from [_btblSerialNumberLink] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), connection);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (connection == null)
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

            object value = null;

            if (connection.State == ConnectionState.Closed)
                connection.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            value = cmd.ExecuteScalar();

            if (value == null)
                return -1;
            else
                return (int)value;
		}
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters) {
            return List(joins, filters, string.Empty);
        }

        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order) {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblSerialNumberLink");

            SqlConnection connection = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("select * from [_btblSerialNumberLink] core " + joins + (filters.Length > 0 ? " where " + filters : String.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), connection);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable result = new DataTable();
            adapter.SelectCommand = cmd;

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            // Fill opens the connection itself if it is closed and returns it to that state
            // afterwards, so this method does not open it explicitly.
            adapter.Fill(result);
            return result;
        }
        #endregion

		#region Update Methods

		[DebuggerStepThrough]
		public void Insert() {
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblSerialNumberLink");

			SqlConnection connection = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", connection);
			StringBuilder sql = new StringBuilder();

			// For writable fields A and B the builder yields "insert into [_btblSerialNumberLink]
			// (\n\t A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)\nselect scope_identity() ". The first
			// flag only decides whether a comma precedes the name.
			sql.Append("insert into [_btblSerialNumberLink] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames) {
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(field + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string field in writableFields.FieldNames) {
				if (first)
					sql.Append("\t @");
				else
					sql.Append("\t,@");
				sql.Append(field + "\n");
				first = false;
			}

			// scope_identity() runs in the same batch as the insert, so it returns the identity
			// created by this statement and not one from another scope.
			sql.Append(")\nselect scope_identity() ");
			
			cmd.CommandText = sql.ToString();
			foreach (string field in writableFields.FieldNames) {
				// A date equal to Defaults.NullDate is sent as DBNull. Any other value, including
				// DBNull already held in fields, is passed through unchanged.
				if (fields[field] is DateTime && ((DateTime)fields[field]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]); 
			}
			if (connection == null)
				throw new EvolutionDatabaseException("Record (_btblSerialNumberLink) cannot be inserted: database connection has not been initialised.");

			if (connection.State == ConnectionState.Closed)
				connection.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SCOPE_IDENTITY returns a numeric value that arrives as a decimal, so Convert.ToInt32
			// is used instead of a direct cast. The key is written to rawFields.
			rawFields[IDSERIALNUMBERLINK] = System.Convert.ToInt32(cmd.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update() {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblSerialNumberLink");

			if (modifiedFields.Count == 0)
				return;

			SqlConnection connection = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", connection);
			StringBuilder sql = new StringBuilder();

			// For a single modified field iSerialMfID the text becomes "update
			// [_btblSerialNumberLink] set\n\t iSerialMfID = @iSerialMfID\nwhere IDSerialNumberLink
			// = @IDSerialNumberLink\n".
			sql.Append("update [_btblSerialNumberLink] set\n");
			bool first = true;
			foreach (string field in modifiedFields.FieldNames) {
				if (first)
					sql.Append("\t ");
				else
					sql.Append("\t,");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("IDSerialNumberLink = @IDSerialNumberLink\n");
			cmd.CommandText = sql.ToString();
			foreach (string field in modifiedFields.FieldNames) {
				if (fields[field] is DateTime && ((DateTime)fields[field]) == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + field, fields[field]); 
			}

			// The key parameter is read from fields, while the property accessor reads
			// readOnlyFields.
			cmd.Parameters.AddWithValue("@IDSerialNumberLink", fields[IDSERIALNUMBERLINK]);

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

			if (connection.State == ConnectionState.Closed)
				connection.Open();

			// When Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream and returns without executing, so no row-count check
			// happens.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
				return;
			}
			
			// Zero affected rows means no row has this key, and it is reported as an error instead
			// of being ignored.
			if (cmd.ExecuteNonQuery() == 0) 
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		[DebuggerStepThrough]
		public void Delete() {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblSerialNumberLink");

            SqlConnection connection = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", connection);
			StringBuilder sql = new StringBuilder();

			sql.Append("delete from [_btblSerialNumberLink] where ");
			bool first = true;
			foreach (string field in readOnlyFields.FieldNames) {
				if (!first)
					sql.Append("\n\t and ");
				sql.Append(field + " = @" + field + "\n");
				first = false;
			}
			
			cmd.CommandText = sql.ToString();
			foreach (string field in readOnlyFields.FieldNames) {
				// Values are passed as they are, without the NullDate-to-DBNull translation used
				// by Insert and Update.
				cmd.Parameters.AddWithValue("@" + field, fields[field]); 
			}

			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (connection.State == ConnectionState.Closed)
				connection.Open();
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
				return;
			}

			if (cmd.ExecuteNonQuery() == 0) 
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		[DebuggerStepThrough]
		public static void Delete(int iDSerialNumberLink) {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblSerialNumberLink");

            SqlConnection connection = RecordWrapperBase.dbConn;
            SqlCommand cmd = new SqlCommand("", connection);
			cmd.CommandText = @"delete from [_btblSerialNumberLink] 
				where IDSerialNumberLink = @IDSerialNumberLink ";
			cmd.Parameters.AddWithValue("@IDSerialNumberLink", iDSerialNumberLink);

			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (connection.State == ConnectionState.Closed)
				connection.Open();

			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(cmd);
				return;
			}
			
			if (cmd.ExecuteNonQuery() == 0) 
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
		}

		#endregion
		
		#region Field Accessors
			
		/// <summary>
		/// Corresponds to field 'IDSerialNumberLink' of type 'int' [Primary key, Read only].
		/// </summary>
        public int IDSerialNumberLink {
			// The key is kept in readOnlyFields, separate from the writable fields that Insert and
			// Update emit.
			get { return (int)readOnlyFields[IDSERIALNUMBERLINK]; } 
			set { readOnlyFields[IDSERIALNUMBERLINK] = value; }
		}
		/// <summary>
		/// Corresponds to field 'iSerialNumberGroupID' of type 'int' [Required].
		/// </summary>
        public int iSerialNumberGroupID {
			get { return (int)fields[ISERIALNUMBERGROUPID]; } 
			set { fields[ISERIALNUMBERGROUPID] = value; }
		}
		/// <summary>
		/// Corresponds to field 'iSerialMfID' of type 'int' [Required].
		/// </summary>
        public int iSerialMfID {
			get { return (int)fields[ISERIALMFID]; } 
			set { fields[ISERIALMFID] = value; }
		}
		/// <summary>
		/// Corresponds to field '_btblSerialNumberLink_iBranchID' of type 'int' [Required].
		/// </summary>
        public int _btblSerialNumberLink_iBranchID {
			get { return (int)fields[_BTBLSERIALNUMBERLINK_IBRANCHID]; } 
			set { fields[_BTBLSERIALNUMBERLINK_IBRANCHID] = value; }
		}
		/// <summary>
		/// Corresponds to field '_btblSerialNumberLink_dCreatedDate' of type 'DateTime' [Required, Read only, Defaults to 'Defaults.NullDate'].
		/// </summary>
        public DateTime _btblSerialNumberLink_dCreatedDate {
			// Maps a database NULL back to Defaults.NullDate, which reverses the conversion done
			// when writing. The audit columns from here down have getters only.
			get { if (fields[_BTBLSERIALNUMBERLINK_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_BTBLSERIALNUMBERLINK_DCREATEDDATE]; } 
		}
		/// <summary>
		/// Corresponds to field '_btblSerialNumberLink_dModifiedDate' of type 'DateTime' [Required, Defaults to 'Defaults.NullDate'].
		/// </summary>
        public DateTime _btblSerialNumberLink_dModifiedDate {
			get { if (fields[_BTBLSERIALNUMBERLINK_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_BTBLSERIALNUMBERLINK_DMODIFIEDDATE]; } 
		}
		/// <summary>
		/// Corresponds to field '_btblSerialNumberLink_iCreatedBranchID' of type 'int' [Required, Read only, Defaults to '0'].
		/// </summary>
        public int _btblSerialNumberLink_iCreatedBranchID {
			get { return (int)fields[_BTBLSERIALNUMBERLINK_ICREATEDBRANCHID]; } 
		}
		/// <summary>
		/// Corresponds to field '_btblSerialNumberLink_iModifiedBranchID' of type 'int' [Required, Defaults to '0'].
		/// </summary>
        public int _btblSerialNumberLink_iModifiedBranchID {
			get { return (int)fields[_BTBLSERIALNUMBERLINK_IMODIFIEDBRANCHID]; } 
		}
		/// <summary>
		/// Corresponds to field '_btblSerialNumberLink_iCreatedAgentID' of type 'int' [Required, Read only, Defaults to '0'].
		/// </summary>
        public int _btblSerialNumberLink_iCreatedAgentID {
			get { return (int)fields[_BTBLSERIALNUMBERLINK_ICREATEDAGENTID]; } 
		}
		/// <summary>
		/// Corresponds to field '_btblSerialNumberLink_iModifiedAgentID' of type 'int' [Required, Defaults to '0'].
		/// </summary>
        public int _btblSerialNumberLink_iModifiedAgentID {
			get { return (int)fields[_BTBLSERIALNUMBERLINK_IMODIFIEDAGENTID]; } 
		}
	
		#endregion

		#region ICloneable Members
		
		/// <summary>
		/// MemberwiseClone copies the reference to fieldManager, so the manager is cloned and
		/// mapFieldManager is called on the copy. Without this the copy would keep the original's
		/// manager.
		/// </summary>
		public override object Clone() {
			DBSerialNumberLink copy = this.MemberwiseClone() as DBSerialNumberLink;
			copy.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			copy.mapFieldManager();
			return copy;
		}

		#endregion

	}
}
