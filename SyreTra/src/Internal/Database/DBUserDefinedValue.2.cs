/*
 * Maps rows of the _etblUserHistLink table to a record object whose column values live in field
 * collections kept by the base class. It offers static lookups by id or filter, a listing into a
 * DataTable, and instance insert, update and delete. The constructor declares every column with a
 * typed default and names the key, the table and the branch column. Get loads one row through
 * readFields, and the properties then read and write the field collections. Every command takes
 * its connection from a static member, opens it if closed, and joins DatabaseContext.DBTransaction
 * when one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SyreTra;

// Auto-generated automapper for _etblUserHistLink

namespace SyreTra.Internal.Database
{
	//
	// Data ferrying class for _etblUserHistLink.
	// Obtain an instance using GetRecord()
	//
	internal class DBUserDefinedValue : RecordWrapperBase, ICacheable
	{
        /// <summary>
        /// Assigned to the base tableName in the constructor; the SQL strings below spell the table
        /// name out separately, so a rename has to touch both.
        /// </summary>
        public const string TABLENAME = "_etblUserHistLink";

		// Fields
        public const string IDUSERHISTLINK = "idUserHistLink";
        /// <summary>
        /// Each constant is both a SQL column name and the key into the field collections, and
        /// Insert and Update prefix it with @ to name parameters, so the values must stay valid SQL
        /// identifiers.
        /// </summary>
        public const string USERDICTID = "UserDictID";
        public const string TABLEID = "TableID";
        public const string USERVALUE = "UserValue";
        public const string LASTMODIFIEDDATE = "LastModifiedDate";
        /// <summary>
        /// Only this branch column is handed to the base as branchIDFieldName; the created and
        /// modified columns below get getter-only properties.
        /// </summary>
        public const string _ETBLUSERHISTLINK_IBRANCHID = "_etblUserHistLink_iBranchID";
        public const string _ETBLUSERHISTLINK_DCREATEDDATE = "_etblUserHistLink_dCreatedDate";
        public const string _ETBLUSERHISTLINK_DMODIFIEDDATE = "_etblUserHistLink_dModifiedDate";
        public const string _ETBLUSERHISTLINK_ICREATEDBRANCHID = "_etblUserHistLink_iCreatedBranchID";
        public const string _ETBLUSERHISTLINK_IMODIFIEDBRANCHID = "_etblUserHistLink_iModifiedBranchID";
        public const string _ETBLUSERHISTLINK_ICREATEDAGENTID = "_etblUserHistLink_iCreatedAgentID";
        public const string _ETBLUSERHISTLINK_IMODIFIEDAGENTID = "_etblUserHistLink_iModifiedAgentID";

		//
		// Constructors
		//
		
		// default constructor
		public DBUserDefinedValue() : base()
		{
			// Declares every column before any value is read, so the property getters always find
			// a key even on a record that was never loaded.
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating UserDefinedValue");
			
			// declare field objects and set their default values
			fieldManager.Declare(IDUSERHISTLINK, 0L);
            // Defaults are boxed with the property's own type, 0 for int and 0L for long, because
            // the int getters unbox with (int) and would throw InvalidCastException on a boxed
            // long.
            fieldManager.Declare(USERDICTID, 0);
            fieldManager.Declare(TABLEID, 0L);
			fieldManager.Declare(USERVALUE, string.Empty);
            // Defaults.NullDate marks "no date"; Insert and Update send it as DBNull, and the date
            // getters turn a DBNull back into NullDate.
            fieldManager.Declare(LASTMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLUSERHISTLINK_IBRANCHID, 0);
            fieldManager.Declare(_ETBLUSERHISTLINK_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLUSERHISTLINK_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLUSERHISTLINK_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_ETBLUSERHISTLINK_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_ETBLUSERHISTLINK_ICREATEDAGENTID, 0);
            fieldManager.Declare(_ETBLUSERHISTLINK_IMODIFIEDAGENTID, 0);

			// primary key
			fieldManager.Declare(IDUSERHISTLINK, 0L, true); // primary key
			
			// table name
			tableName = TABLENAME;

			// branch id field
			branchIDFieldName = _ETBLUSERHISTLINK_IBRANCHID;
		}

		//
		// Static instance methods
		//
		
		public static DBUserDefinedValue GetRecord(long idUserHistLink)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating UserDefinedValue from PK");
			
            // Zero is the default key that a new record is declared with, so it is rejected before
            // any query is built.
            if (idUserHistLink == 0)
                throw new EvolutionDatabaseException("Cannot instantiate UserDefinedValue with idUserHistLink == 0");

			DBUserDefinedValue item = new DBUserDefinedValue();
			// Delegates to the instance Get, which fills the new object's fields or throws if no
			// row matches.
			item.Get(idUserHistLink);
			return item;
		}

		public override void Get(long idUserHistLink)
		{
            string criteria = null;
            // Formats the numeric id into text criteria, for example 42 becomes "idUserHistLink =
            // 42" with surrounding whitespace, then reuses the string overload.
            criteria = string.Format(@"
				idUserHistLink = {0} 
			", idUserHistLink);
			Get(criteria);
		}
		
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting _etblUserHistLink");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			// The command text ends in "where ", and the criteria are appended after the check
			// below, giving for id 42 "select top 1 * from [_etblUserHistLink] where
			// idUserHistLink = 42".
			SqlCommand cmd = new SqlCommand("select top 1 * from [_etblUserHistLink] where ", conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Empty or null criteria are refused before the connection is touched.
			if (string.IsNullOrEmpty(criteria))
				throw new SyreTra.EvolutionException("Cannot retrieve _etblUserHistLink record without criteria");

			cmd.CommandText += criteria;
			
			if (conn == null) throw new SyreTra.EvolutionDatabaseException("Record (_etblUserHistLink) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened on demand and left open for later calls on the same static
			// connection.
			if (conn.State == ConnectionState.Closed) conn.Open();
			
            // SqlClient rejects a command on a connection with a pending local transaction unless
            // the command is enlisted in that transaction.
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            // SingleRow lets the provider stop after the first row; only that row is read.
            SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				// The reader is closed before throwing, so later commands on the shared connection
				// are not blocked by an open reader.
				reader.Close();
				throw new SyreTra.EvolutionDatabaseException("UserDefinedValue record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				reader.Read();
				// readFields in the base class copies the current row's columns into the declared
				// fields.
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

        [System.Diagnostics.DebuggerStepThrough()]
        public static long GetID(string criteria)
        {
            // Shortcut with no joins and no ordering, so criteria act purely as a WHERE clause.
            return GetID(string.Empty, criteria, string.Empty);
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public static long GetID(string joins, string filters, string order)
		{
            System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblUserHistLink");

			SqlConnection conn = RecordWrapperBase.dbConn;
            // The table is aliased core so joined tables can be told apart, and WHERE and ORDER BY
            // are added only for non-empty text. For example filters "UserDictID = 5" and empty
            // order give "select top 1 idUserHistLink from [_etblUserHistLink] core  where
            // UserDictID = 5". Filters and order must not be null, since their Length is read.
            SqlCommand cmd = new SqlCommand("select top 1 idUserHistLink from [_etblUserHistLink] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			Object obj = null;

			if (conn.State == ConnectionState.Closed) conn.Open();

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            obj = cmd.ExecuteScalar();
            // ExecuteScalar returns null when no row matches, reported here as -1 rather than an
            // exception.
            if (obj == null) return -1;
			return Convert.ToInt64(obj);
		}

        [System.Diagnostics.DebuggerStepThrough()]
        public static System.Data.DataTable List(string joins, string filters)
        {
            // Same as the three-argument List with no ordering.
            return List(joins, filters, string.Empty);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public static System.Data.DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing _etblUserHistLink");

			SqlConnection conn = RecordWrapperBase.dbConn;
            // Same joins, filters and order rules as GetID, but returns all columns of every
            // matching row.
            SqlCommand cmd = new SqlCommand("select * from [_etblUserHistLink] core " + joins + ((filters.Length > 0) ? " where " + filters : string.Empty) + ((order.Length > 0) ? " order by " + order : string.Empty), conn);
            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable table = new DataTable();

			adapter.SelectCommand = cmd;

            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

			// SqlDataAdapter.Fill opens a closed connection itself and closes it again afterwards.
			adapter.Fill(table);

			return table;
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblUserHistLink");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();

			sb.Append("insert into [_etblUserHistLink] (\n");
			bool fieldOne = true;
			// The column list and the values list below walk writableFields in the same order, so
			// the nth column pairs with the nth parameter. With UserDictID and TableID this yields
			// "insert into [_etblUserHistLink] ( UserDictID ,TableID ) values ( @UserDictID
			// ,@TableID ) select scope_identity()".
			foreach (string field in writableFields.FieldNames) {
				if (fieldOne) {
					sb.Append("\t ");
				} else {
					sb.Append("\t,");
				}
				sb.Append(field + "\n");
                fieldOne = false;
			}

			sb.Append(")\nvalues (\n");
			fieldOne = true;
			foreach (string field in writableFields.FieldNames) {
				if (fieldOne) {
					sb.Append("\t @");
				} else {
					sb.Append("\t,@");
				}
				sb.Append(field + "\n");
                fieldOne = false;
			}

            // scope_identity returns the identity generated by this insert in the same scope,
            // which ExecuteScalar reads back below.
            sb.Append(")\nselect scope_identity() ");			
			cmd.CommandText = sb.ToString();

			foreach (string field in writableFields.FieldNames) {
				// A NullDate value is sent as DBNull so the column is stored as SQL NULL, not as
				// the placeholder date.
				if ((fields[field] is System.DateTime) && ((System.DateTime)fields[field] == SyreTra.Defaults.NullDate))
				{
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
			
			if (conn == null) throw new SyreTra.EvolutionDatabaseException("Record (_etblUserHistLink) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // scope_identity comes back as a decimal, so Convert.ToInt64 is used before the new
            // key is stored in rawFields.
            rawFields[IDUSERHISTLINK] = Convert.ToInt64(cmd.ExecuteScalar());
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Updating _etblUserHistLink");

			// With nothing modified the method returns before creating a command or touching the
			// connection.
			if (this.modifiedFields.Count == 0)
				// nothing to update - no need to hit the database
				return;

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();

			sb.Append("update [_etblUserHistLink] set\n");
			bool fieldOne = true;
			// Only fields listed in modifiedFields appear in the SET list, each bound to a
			// parameter of the same name.
			foreach (string field in modifiedFields.FieldNames) {
				if (fieldOne) {
					sb.Append("\t ");
				} else {
					sb.Append("\t,");
				}
				sb.Append(field + " = @" + field + "\n");
                fieldOne = false;
			}

            sb.Append("where ");
            // The key parameter is added after the SET parameters and takes its value from
            // fields[IDUSERHISTLINK].
            sb.Append("idUserHistLink = @idUserHistLink\n");
			cmd.CommandText = sb.ToString();

			foreach (string field in modifiedFields.FieldNames) {
				if ((fields[field] is System.DateTime) && ((System.DateTime)fields[field] == SyreTra.Defaults.NullDate))
				{
					cmd.Parameters.AddWithValue("@" + field, System.DBNull.Value);
				}
				else
				{
					cmd.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			// generate the where clauses for the primary key
            cmd.Parameters.AddWithValue("@idUserHistLink", fields[IDUSERHISTLINK]);
			
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();

			// When OutputSqlToStream is set, the command is handed to AddCommandToStream instead
			// of being run, so no row count is checked.
			if (SyreTra.Defaults.OutputSqlToStream)
			{
				SyreTra.Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Zero affected rows means no row has this key any more, and is raised as an
				// error.
				if (cmd.ExecuteNonQuery() == 0)
					throw new SyreTra.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

        [System.Diagnostics.DebuggerStepThrough()]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblUserHistLink");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sb = new StringBuilder();

			sb.Append("delete from [_etblUserHistLink] where ");
			bool fieldOne = true;
			// The WHERE clause joins every read-only field with "and"; if readOnlyFields holds
			// only idUserHistLink it becomes "idUserHistLink = @idUserHistLink".
			foreach (string field in this.readOnlyFields.FieldNames) {
				if (!fieldOne) {
					sb.Append("\n\t and ");
				}
				sb.Append(field + " = @" + field + "\n");
                fieldOne = false;
			}
			cmd.CommandText = sb.ToString();

			// add in the where clauses for the parameters
			foreach (string field in this.readOnlyFields.FieldNames) {
				// Parameters are added for the same read-only fields, in the same order as the
				// clause above.
				cmd.Parameters.AddWithValue("@" + field, fields[field]);
			}
			
			if (conn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same stream-or-execute switch and zero-row check as Update.
			if (SyreTra.Defaults.OutputSqlToStream)
			{
				SyreTra.Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
					throw new SyreTra.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

        [System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(long idUserHistLink)
		{
			
			System.Diagnostics.Trace.WriteLineIf(SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblUserHistLink");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

            // Deletes by key alone, with the id bound as a parameter, so no loaded instance is
            // needed.
            cmd.CommandText = @"delete from [_etblUserHistLink] 
				where idUserHistLink = @idUserHistLink ";
            cmd.Parameters.AddWithValue("@idUserHistLink", idUserHistLink);
			
			if (conn == null) throw new SyreTra.EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			
            if (DatabaseContext.DBTransaction != null)
                cmd.Transaction = DatabaseContext.DBTransaction;

            cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            if (SyreTra.Defaults.OutputSqlToStream)
			{
				SyreTra.Defaults.AddCommandToStream(cmd);
			}
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
					throw new SyreTra.EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		//
		// instance properties
		//		
		public long idUserHistLink
		{
			// Convert.ToInt64 accepts whichever numeric type is stored, unlike the direct (int)
			// unboxing casts used by the int properties.
			get { return Convert.ToInt64(readOnlyFields[IDUSERHISTLINK]); } // primary key
			// The key is written to readOnlyFields, which Delete uses to build its WHERE clause.
			set { readOnlyFields[IDUSERHISTLINK] = value; } // primary key
		}
		
		public int UserDictID
		{
            // The unboxing cast needs a boxed int, which the declared default and the loaded
            // column value must both supply.
            get { return (int)fields[USERDICTID]; }
            set { fields[USERDICTID] = value; }
		}
		
		public long TableID
		{
            get { return Convert.ToInt64(fields[TABLEID]); }
            set { fields[TABLEID] = value; }
		}
		
		public string UserValue
		{
            get { return ((string)fields[USERVALUE]); }
			set
			{
                // Null is stored as an empty string. Text longer than 1024 characters is rejected
                // before assignment, so a 1025-character value throws and the old value stays.
                if (value == null) value = string.Empty;
                else if (value.Length > 1024) throw new SyreTra.EvolutionDatabaseException("Property value could not be set. Database field 'UserValue' in table '_etblUserHistLink' accepts a maximum character length of 1024.");
                fields[USERVALUE] = value;
			}
		}
		
		public System.DateTime LastModifiedDate
		{
            get
            {
                // A DBNull loaded from the database is shown as Defaults.NullDate, matching how
                // Insert and Update write NullDate back as NULL.
                return (fields[LASTMODIFIEDDATE] == DBNull.Value) ? Defaults.NullDate : (System.DateTime)fields[LASTMODIFIEDDATE];
            }
            set
            {
                fields[LASTMODIFIEDDATE] = value;
            }
		}
		
		public int _etblUserHistLink_iBranchID
		{
            get { return (int)fields[_ETBLUSERHISTLINK_IBRANCHID]; }
            set { fields[_ETBLUSERHISTLINK_IBRANCHID] = value; }
		}
		
		/// <summary>
		/// The created and modified columns have getters only and cannot be set through these
		/// properties.
		/// </summary>
		public System.DateTime _etblUserHistLink_dCreatedDate
		{
            get
            {
                return (fields[_ETBLUSERHISTLINK_DCREATEDDATE] == DBNull.Value) ? Defaults.NullDate : (System.DateTime)fields[_ETBLUSERHISTLINK_DCREATEDDATE];
            }
		}
		
		public System.DateTime _etblUserHistLink_dModifiedDate
		{
            get
            {
                return (fields[_ETBLUSERHISTLINK_DMODIFIEDDATE] == DBNull.Value) ? Defaults.NullDate : (System.DateTime)fields[_ETBLUSERHISTLINK_DMODIFIEDDATE];
            }
		}
		
		public int _etblUserHistLink_iCreatedBranchID
		{
            get { return (int)fields[_ETBLUSERHISTLINK_ICREATEDBRANCHID]; }
		}
		
		public int _etblUserHistLink_iModifiedBranchID
		{
            get { return (int)fields[_ETBLUSERHISTLINK_IMODIFIEDBRANCHID]; }
		}
		
		public int _etblUserHistLink_iCreatedAgentID
		{
            get { return (int)fields[_ETBLUSERHISTLINK_ICREATEDAGENTID]; }
		}
		
		public int _etblUserHistLink_iModifiedAgentID
		{
            get { return (int)fields[_ETBLUSERHISTLINK_IMODIFIEDAGENTID]; }
		}

        /// <summary>
        /// MemberwiseClone is shallow, so without replacing fieldManager with its own copy the
        /// clone and the original would share one manager and see each other's edits;
        /// mapFieldManager is then called on the clone after the swap.
        /// </summary>
        public override object Clone()
        {
            DBUserDefinedValue clone = this.MemberwiseClone() as DBUserDefinedValue;
            clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            clone.mapFieldManager();
            return clone;
        }
	}
}
