/*
 * Maps one row of the CrDiscMx table to an object whose columns are held as named fields, and
 * issues SQL Server commands through ADO.NET to read, list, insert, update and delete rows. The
 * constructor declares every column with a default so the properties can be read before any load.
 * GetRecord and Get(int) build a key predicate and pass it to Get(string), which fills the fields
 * through readFields. Insert writes the writable fields and keeps the identity value it gets back,
 * Update sends only the modified fields keyed on the ID, and Delete matches on the read-only
 * fields. Every method assigns DatabaseContext.DBTransaction to its command when one is set.
 */
using System;

using SyreTra;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;



namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Data wrapper object that maps to the CrDiscMx table in the Evolution database.
	///</summary>
	internal class DBCrDiscMx : RecordWrapperBase, ICacheable
	{
        /// <summary>
        /// Column-name constants serve both as keys into the field collections and as SQL column
        /// names, so each must match the table column exactly.
        /// </summary>
        public const string TABLENAME = "CrDiscMx";
        public const string IDCRDISCMX = "idCrDiscMx";
        public const string XPOS = "XPos";
        public const string YPOS = "YPos";
        public const string PERCENTAGE = "Percentage";
        public const string CRDISCMX_IBRANCHID = "CrDiscMx_iBranchID";
        public const string CRDISCMX_DCREATEDDATE = "CrDiscMx_dCreatedDate";
        public const string CRDISCMX_DMODIFIEDDATE = "CrDiscMx_dModifiedDate";
        public const string CRDISCMX_ICREATEDBRANCHID = "CrDiscMx_iCreatedBranchID";
        public const string CRDISCMX_IMODIFIEDBRANCHID = "CrDiscMx_iModifiedBranchID";
        public const string CRDISCMX_ICREATEDAGENTID = "CrDiscMx_iCreatedAgentID";
        public const string CRDISCMX_IMODIFIEDAGENTID = "CrDiscMx_iModifiedAgentID";

		#region Constructors
		public DBCrDiscMx()
		{
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CrDiscMx");

			// allow all fields to be read when record is not populated
			fieldManager.Declare(IDCRDISCMX, 0);
			// Integer columns default to 0 so the (int) casts in the property getters succeed on a
			// record that has not been loaded.
			fieldManager.Declare(XPOS, 0);
			fieldManager.Declare(YPOS, 0);
			// The default is declared as the double 0.0, not the int 0, because the Percentage
			// getter unboxes with (double), and unboxing a boxed int as double throws
			// InvalidCastException.
			fieldManager.Declare(PERCENTAGE, 0.0);
			fieldManager.Declare(CRDISCMX_IBRANCHID, 0);
			// Date columns default to Defaults.NullDate, which Insert and Update send as DBNull,
			// so an unset date is stored as NULL.
			fieldManager.Declare(CRDISCMX_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(CRDISCMX_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(CRDISCMX_ICREATEDBRANCHID, 0);
			fieldManager.Declare(CRDISCMX_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(CRDISCMX_ICREATEDAGENTID, 0);
			fieldManager.Declare(CRDISCMX_IMODIFIEDAGENTID, 0);
			// set up PK field(s): declaring IDENTITY = true
			fieldManager.Declare(IDCRDISCMX, 0, true);

			// set table-specific properties
			tableName = TABLENAME;
			// The SQL in this class names [CrDiscMx] directly rather than reading tableName.
			branchIDFieldName = CRDISCMX_IBRANCHID;

		}

		/// <summary>
		/// Record-specific factory ... requires PK value.
		/// </summary>
		/// <param name="idCrDiscMx">PK value of record to create</param>
		public static DBCrDiscMx GetRecord(int idCrDiscMx)
		{
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CrDiscMx from PK");
			// Zero is rejected before any query because it is the default ID of an unpopulated
			// record; GetRecord(5) instead creates a wrapper and loads row 5, throwing from
			// Get(string) if no such row exists.
			if (idCrDiscMx == 0)
				throw new EvolutionDatabaseException("Cannot instantiate CrDiscMx with idCrDiscMx == 0");

			DBCrDiscMx myTableWrapper = new DBCrDiscMx();
			myTableWrapper.Get(idCrDiscMx);
			return myTableWrapper;
		}
		#endregion

		#region Type-specific methods

		/// <summary>
		/// Formats the ID into a predicate and delegates to Get(string); 42 gives "idCrDiscMx = 42"
		/// padded with whitespace, which is appended after "where".
		/// </summary>
		public override void Get(int idCrDiscMx)
		{
			string criteria = null;

			// build criteria based on supplied PK
			criteria = string.Format("\r\n\t\t\t\tidCrDiscMx = {0} \r\n\t\t\t", idCrDiscMx);

            Get(criteria);
        }

		/// <summary>
		/// Retrieve data matching the supplied criteria.
		/// </summary>
		/// <param name="criteria"></param>
		public override void Get(string criteria)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting CrDiscMx");

			SqlConnection	sqlncMain = dbConn;
			SqlCommand		sqlcmCommand =
                new SqlCommand("select top 1 * from [CrDiscMx] where ", sqlncMain);
			sqlcmCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// append the supplied criteria
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve CrDiscMx record without criteria");
			// The criteria is appended as raw text after "where", so it must be a complete SQL
			// predicate; a null or empty value has already thrown before the connection is
			// touched.
			sqlcmCommand.CommandText += criteria;

			if (sqlncMain == null)
				throw new EvolutionDatabaseException(
					"Record (CrDiscMx) cannot be retrieved: " +
					"database connection has not been initialised.");
			// The connection is opened when closed but is not closed here, so it stays open for
			// later calls.
			if (sqlncMain.State == ConnectionState.Closed)
				sqlncMain.Open();

			// ADO.NET refuses to run a command on a connection with a pending local transaction
			// unless the command is given that transaction, so this assignment is needed whenever
			// one is active.
			if (DatabaseContext.DBTransaction != null)
				sqlcmCommand.Transaction = DatabaseContext.DBTransaction;
			// SingleRow tells the provider only one row is wanted, matching the "top 1" in the
			// SQL.
			SqlDataReader sqldrReader =
				sqlcmCommand.ExecuteReader(CommandBehavior.SingleRow);

			// The reader is closed before throwing so the connection is not left holding an open
			// reader, which would block the next command on it.
			if (!sqldrReader.HasRows)
			{
				sqldrReader.Close();
				throw new EvolutionDatabaseException(
						"CrDiscMx record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// Read moves to the single row and readFields copies its columns into the fields;
				// the finally block closes the reader even if readFields throws.
				sqldrReader.Read();
				readFields(sqldrReader);
			}
			finally
			{
				sqldrReader.Close();
			}
		}

		/// <summary>
		/// Returns the first ID of a record that matches the provided
		/// filter.  If no match is found, -1 is returned.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Delegates with no joins and no ordering, so only the filter text shapes the query.
			return GetID(string.Empty, criteria, string.Empty);
		}
		/// <summary>
		/// Returns the first ID of a record that matches the provided
		/// filter.  If no match is found, -1 is returned.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from CrDiscMx");
			SqlConnection sqlncMain = dbConn;
			// The table is aliased "core" so joins and filters can qualify its columns; "where"
			// and "order by" are added only for non-empty text, so filters "XPos = 1" and order
			// "YPos" give "select top 1 idCrDiscMx from [CrDiscMx] core  where XPos = 1 order by
			// YPos".
			SqlCommand    sqlcmCommand =
				new SqlCommand("select top 1 idCrDiscMx from [CrDiscMx] core " +
						joins +
						(filters.Length > 0 ? " where " + filters : string.Empty) +
						(order.Length > 0 ? " order by " + order : string.Empty)
						, sqlncMain);
			sqlcmCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (sqlncMain == null)
				throw new EvolutionDatabaseException(
					"Record cannot be retrieved: database connection has not been initialised.");
			object result = null;
			if (sqlncMain.State == ConnectionState.Closed)
				sqlncMain.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlcmCommand.Transaction = DatabaseContext.DBTransaction;
			result = sqlcmCommand.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which becomes -1; otherwise the
			// first column of the first row is unboxed as int.
			return (result == null)?-1:(int)result;
		}
		/// <summary>
		/// Returns a table of CrDiscMx fields for records that
		/// match the provided filter.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Delegates with an empty order, so rows come back in whatever order the server
			// returns them.
			return List(joins, filters, string.Empty);
		}
		/// <summary>
		/// Returns a table of CrDiscMx fields for records that
		/// match the provided filter.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing CrDiscMx");
			SqlConnection	sqlncMain = dbConn;
			// Built the same way as in GetID but selects all columns and returns every matching
			// row rather than the first.
			SqlCommand sqlcmCommand =
				new SqlCommand("select * from [CrDiscMx] core " +
						joins +
						(filters.Length > 0 ? " where " + filters : string.Empty) +
						(order.Length > 0 ? " order by " + order : string.Empty)
						, sqlncMain);
			sqlcmCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter sqldaMain = new SqlDataAdapter();
			DataTable dtbResult = new DataTable();

			sqldaMain.SelectCommand = sqlcmCommand;
			if (DatabaseContext.DBTransaction != null)
				sqlcmCommand.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection itself and closes it again afterwards, so List makes
			// no Open call of its own.
			sqldaMain.Fill(dtbResult);
			return dtbResult;
		}
		/// <summary>
		/// Create a new CrDiscMx record using the currently stored values.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into CrDiscMx");

			SqlConnection	sqlncMain = dbConn;
			SqlCommand		sqlcmCommand = new SqlCommand("", sqlncMain);
			StringBuilder	sqlsbInsert = new StringBuilder();

			// The column list and the parameter list are built by two loops over the same
			// writableFields names, so the nth column lines up with the nth @-parameter; with XPos
			// and YPos the values part reads "\t @XPos\n\t,@YPos".
			sqlsbInsert.Append("insert into [CrDiscMx] (\n");
			bool first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					sqlsbInsert.Append("\t ");
				else
					sqlsbInsert.Append("\t,");
				sqlsbInsert.Append(fieldName + "\n");
				first = false;
			}

			sqlsbInsert.Append(")\nvalues (\n");
			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first)
					sqlsbInsert.Append("\t @");
				else
					sqlsbInsert.Append("\t,@");
				sqlsbInsert.Append(fieldName + "\n");
				first = false;
			}
			// Appending "select scope_identity()" makes the same batch return the identity value
			// generated by this insert.
			sqlsbInsert.Append(")\nselect scope_identity() ");

			sqlcmCommand.CommandText = sqlsbInsert.ToString();

			foreach (string fieldName in writableFields.FieldNames)
			{
                // A date equal to Defaults.NullDate is sent as DBNull so the column stores NULL;
                // other values go through AddWithValue, which infers the SQL type from the .NET
                // type.
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
                    sqlcmCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                else
                    sqlcmCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
            }

			if (sqlncMain == null)
				throw new EvolutionDatabaseException(
					"Record (CrDiscMx) cannot be inserted: " +
					"database connection has not been initialised.");
			if (sqlncMain.State == ConnectionState.Closed)
				sqlncMain.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlcmCommand.Transaction = DatabaseContext.DBTransaction;
			sqlcmCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity returns a decimal, hence Convert.ToInt32 instead of a cast; the new
			// ID is then written into rawFields under the key column.
			rawFields[IDCRDISCMX] = Convert.ToInt32(sqlcmCommand.ExecuteScalar());

		}


		/// <summary>
		/// Update the CrDiscMx record using the currently stored values.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating CrDiscMx");

			// With nothing modified, no SQL is built and the connection is not touched.
			if (modifiedFields.Count == 0) return;

			SqlConnection sqlncMain = DatabaseContext.DBConnection;
			SqlCommand    sqlcmCommand = new SqlCommand("", sqlncMain);
			StringBuilder sqlsbUpdate = new StringBuilder();

			sqlsbUpdate.Append("update [CrDiscMx] set\n");
			bool first = true;
			// Only modified fields go into the SET list; if only Percentage changed the text is
			// "update [CrDiscMx] set\n\t Percentage = @Percentage\nwhere idCrDiscMx =
			// @idCrDiscMx\n".
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (first)
					sqlsbUpdate.Append("\t ");
				else
					sqlsbUpdate.Append("\t,");
				sqlsbUpdate.Append(fieldName + " = @" 
									+ fieldName + "\n");
				first = false;
			}
			sqlsbUpdate.Append("where ");

			sqlsbUpdate.Append("idCrDiscMx = @idCrDiscMx\n");
			sqlcmCommand.CommandText = sqlsbUpdate.ToString();

			foreach (string fieldName in modifiedFields.FieldNames)
			{
                if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
                    sqlcmCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
                else
                    sqlcmCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The key parameter is added after the loop, taking its value from the fields at the
			// ID column.
			sqlcmCommand.Parameters.AddWithValue("@idCrDiscMx", fields[IDCRDISCMX]);

			if (DatabaseContext.DBTransaction != null)
				sqlcmCommand.Transaction = DatabaseContext.DBTransaction;
			sqlcmCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (sqlncMain == null)
				throw new EvolutionDatabaseException(
					"Record cannot be updated: database connection has not been initialised.");
			if (sqlncMain.State == ConnectionState.Closed)
				sqlncMain.Open();

			// When OutputSqlToStream is set the command is handed to the stream and not executed,
			// so no row count is checked; otherwise zero affected rows throws, as happens when the
			// row was removed after it was loaded.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlcmCommand);
			else if (sqlcmCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record "
													+ "has probably been removed.");
		}

		/// <summary>
		/// Delete the CrDiscMx record using the currently stored values.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CrDiscMx");

			SqlConnection sqlncMain = dbConn;
			SqlCommand    sqlcmCommand = new SqlCommand("", sqlncMain);
			StringBuilder sqlsbDelete = new StringBuilder();

			sqlsbDelete.Append("delete from [CrDiscMx] where ");
			bool first = true;
			// Every read-only field becomes an equality test joined with "and"; with the ID as the
			// only one, the text becomes "delete from [CrDiscMx] where idCrDiscMx = @idCrDiscMx".
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!first)
					sqlsbDelete.Append("\n\t and ");
				sqlsbDelete.Append(fieldName + " = @" 
									+ fieldName + "\n");
				first = false;
			}

			sqlcmCommand.CommandText = sqlsbDelete.ToString();

			foreach (string fieldName in readOnlyFields.FieldNames)
				sqlcmCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);

			if (sqlncMain == null)
				throw new EvolutionDatabaseException(
					"Record cannot be deleted: database connection has not been initialised.");
			if (sqlncMain.State == ConnectionState.Closed)
				sqlncMain.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlcmCommand.Transaction = DatabaseContext.DBTransaction;
			sqlcmCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlcmCommand);
			else if (sqlcmCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record "
													+ "has probably been removed.");
		}

		/// <summary>
		/// Delete the record with the corresponding ID.
		/// </summary>
		/// <param name="idCrDiscMx"></param>
		[DebuggerStepThrough]
		public static void Delete(int idCrDiscMx)
        {
            System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from CrDiscMx");

			SqlConnection sqlncMain = dbConn;
			SqlCommand    sqlcmCommand = new SqlCommand("", sqlncMain);
			sqlcmCommand.CommandText =
				"delete from [CrDiscMx] \r\n" +
				"\t\t\t\twhere idCrDiscMx = @idCrDiscMx ";

			// The ID is passed as a parameter, so this overload needs no loaded record and no
			// field collections.
			sqlcmCommand.Parameters.AddWithValue("@idCrDiscMx", idCrDiscMx);

			if (sqlncMain == null)
				throw new EvolutionDatabaseException(
					"Record cannot be deleted: database connection has not been initialised.");
			if (sqlncMain.State == ConnectionState.Closed)
				sqlncMain.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlcmCommand.Transaction = DatabaseContext.DBTransaction;
			sqlcmCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same handling as the instance Delete: streamed commands are not executed, and
			// executed ones throw when no row was deleted.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlcmCommand);
			else if (sqlcmCommand.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record "
													+ "has probably been removed.");
		}

		#endregion

		#region Simple properties (get/set)
		/// <summary>
		/// Database PK value.
		/// </summary>
		public int idCrDiscMx
		{
			// The ID lives in readOnlyFields rather than fields, which is the collection Delete
			// uses to build its match.
			get { return (int) readOnlyFields[IDCRDISCMX]; }
			set { readOnlyFields[IDCRDISCMX] = value; }
		}

		/// <summary>
		/// XPos column from CrDiscMx table.
		/// </summary>
		public int XPos
		{
			// The unboxing cast needs an exact boxed int; a value stored as another numeric type,
			// such as long, would throw InvalidCastException here.
			get { return (int) fields[XPOS]; }
			set { fields[XPOS] = value; }
		}
		/// <summary>
		/// YPos column from CrDiscMx table.
		/// </summary>
		public int YPos
		{
			get { return (int) fields[YPOS]; }
			set { fields[YPOS] = value; }
		}
		/// <summary>
		/// Percentage column from CrDiscMx table.
		/// </summary>
		public double Percentage
		{
			// Needs a boxed double, which is why the constructor declares this field with 0.0.
			get { return (double) fields[PERCENTAGE]; }
			set { fields[PERCENTAGE] = value; }
		}
		/// <summary>
		/// CrDiscMx_iBranchID column from CrDiscMx table.
		/// </summary>
		public int CrDiscMx_iBranchID
		{
			get { return (int) fields[CRDISCMX_IBRANCHID]; }
			set { fields[CRDISCMX_IBRANCHID] = value; }
		}
		/// <summary>
		/// CrDiscMx_dCreatedDate column from CrDiscMx table.
		/// </summary>
		public DateTime CrDiscMx_dCreatedDate
		{
			get 
			{ 
				// A NULL date read from the database becomes Defaults.NullDate, the same value
				// Insert and Update turn back into NULL; this property exposes no setter.
				if (fields[CRDISCMX_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;

				return (DateTime) fields[CRDISCMX_DCREATEDDATE]; 
			}
		}
		/// <summary>
		/// CrDiscMx_dModifiedDate column from CrDiscMx table.
		/// </summary>
		public DateTime CrDiscMx_dModifiedDate
		{
			get 
			{ 
				if (fields[CRDISCMX_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;

				return (DateTime) fields[CRDISCMX_DMODIFIEDDATE]; 
			}
		}
		/// <summary>
		/// CrDiscMx_iCreatedBranchID column from CrDiscMx table.
		/// </summary>
		public int CrDiscMx_iCreatedBranchID
		{
			// The audit branch and agent IDs are exposed with getters only; an unloaded record
			// returns the declared default of 0.
			get { return (int) fields[CRDISCMX_ICREATEDBRANCHID]; }
		}
		/// <summary>
		/// CrDiscMx_iModifiedBranchID column from CrDiscMx table.
		/// </summary>
		public int CrDiscMx_iModifiedBranchID
		{
			get { return (int) fields[CRDISCMX_IMODIFIEDBRANCHID]; }
		}
		/// <summary>
		/// CrDiscMx_iCreatedAgentID column from CrDiscMx table.
		/// </summary>
		public int CrDiscMx_iCreatedAgentID
		{
			get { return (int) fields[CRDISCMX_ICREATEDAGENTID]; }
		}
		/// <summary>
		/// CrDiscMx_iModifiedAgentID column from CrDiscMx table.
		/// </summary>
		public int CrDiscMx_iModifiedAgentID
		{
			get { return (int) fields[CRDISCMX_IMODIFIEDAGENTID]; }
		}
		#endregion Simple properties (get/set)

		#region Overloading of deep copy
        /// <summary>
        /// Return a deep copy of this object.
        /// </summary>
        /// <returns>A deep copy of this object.</returns>
        public override object Clone()
		{
			// MemberwiseClone copies only references, so without the separate fieldManager clone
			// the copy and the original would share one field manager and changes to either would
			// show in both; mapFieldManager is then run on the copy after its manager is replaced.
			DBCrDiscMx thisTable = this.MemberwiseClone() as DBCrDiscMx;
			thisTable.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			thisTable.mapFieldManager();
			return thisTable;
		}
		#endregion Overloading of deep copy
	}
}
