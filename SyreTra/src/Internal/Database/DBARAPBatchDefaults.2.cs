/*
 * Maps single rows of the _etblARAPBatchDefaults table onto a record object built on
 * RecordWrapperBase, whose field collections hold the column values that the typed properties read
 * and write. A new instance declares every column with a default value. Get then loads one row
 * into it through readFields; alternatively the caller sets properties and calls Insert, which
 * writes the writable fields and stores the returned identity as the key. Update sends only
 * modified fields, and Delete matches on the read-only fields. The static GetID, List and
 * Delete(int) work without an instance. Commands run on a shared static connection and join
 * DatabaseContext.DBTransaction whenever one is set.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for one batch-defaults row. Clone gives each copy its own field manager, so
	/// copies can be edited independently of the instance they came from.
	/// </summary>
	internal class DBARAPBatchDefaults : RecordWrapperBase, ICacheable
	{
        // Static Field members
        public const string TABLENAME = "_etblARAPBatchDefaults";
        /// <summary>
        /// Column-name constants serve both as keys into the field collections and as literal
        /// column names in the generated SQL, so each must match the table column exactly.
        /// </summary>
        public const string IDARAPBATCHDEFAULTS = "idARAPBatchDefaults";
        public const string IDCMODULE = "iDCModule";
        public const string BAUTONUMBERS = "bAutoNumbers";
        public const string IAUTONUMPADLENGTH = "iAutoNumPadLength";
        public const string CAUTONUMPREFIX = "cAutoNumPrefix";
        public const string BAUTOREFNUMBERS = "bAutoRefNumbers";
        public const string IAUTOREFNUMPADLENGTH = "iAutoRefNumPadLength";
        public const string CAUTOREFNUMPREFIX = "cAutoRefNumPrefix";
        /// <summary>
        /// Branch column, handed to the base class as branchIDFieldName in the constructor.
        /// </summary>
        public const string _ETBLARAPBATCHDEFAULTS_IBRANCHID = "_etblARAPBatchDefaults_iBranchID";
        /// <summary>
        /// Audit columns: the constructor declares them, but they are exposed only through get-only
        /// properties further down.
        /// </summary>
        public const string _ETBLARAPBATCHDEFAULTS_DCREATEDDATE = "_etblARAPBatchDefaults_dCreatedDate";
        public const string _ETBLARAPBATCHDEFAULTS_DMODIFIEDDATE = "_etblARAPBatchDefaults_dModifiedDate";
        public const string _ETBLARAPBATCHDEFAULTS_ICREATEDBRANCHID = "_etblARAPBatchDefaults_iCreatedBranchID";
        public const string _ETBLARAPBATCHDEFAULTS_IMODIFIEDBRANCHID = "_etblARAPBatchDefaults_iModifiedBranchID";
        public const string _ETBLARAPBATCHDEFAULTS_ICREATEDAGENTID = "_etblARAPBatchDefaults_iCreatedAgentID";
        public const string _ETBLARAPBATCHDEFAULTS_IMODIFIEDAGENTID = "_etblARAPBatchDefaults_iModifiedAgentID";


        #region Construction
        // Maintenance
        /// <summary>
        /// Constructor ( new instance )
        /// </summary>
        public DBARAPBatchDefaults()
            : base()
        {
            // Each Declare registers a column with its starting value, so a fresh object holds 0,
            // false, an empty string or Defaults.NullDate in every field. The property getters
            // cast these values directly, so a default of a different type would make the matching
            // getter throw.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatchDefaults");

            // Register fields.
            fieldManager.Declare(IDARAPBATCHDEFAULTS, 0);
            fieldManager.Declare(IDCMODULE, 0);
            fieldManager.Declare(BAUTONUMBERS, false);
            fieldManager.Declare(IAUTONUMPADLENGTH, 0);
            fieldManager.Declare(CAUTONUMPREFIX, String.Empty);
            fieldManager.Declare(BAUTOREFNUMBERS, false);
            fieldManager.Declare(IAUTOREFNUMPADLENGTH, 0);
            fieldManager.Declare(CAUTOREFNUMPREFIX, String.Empty);
            fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_IBRANCHID, 0);
            // Defaults.NullDate stands for "no date"; Insert and Update send it to the database as
            // NULL rather than as a real date.
            fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_DCREATEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_DMODIFIEDDATE, Defaults.NullDate);
            fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_ICREATEDBRANCHID, 0);
            fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_IMODIFIEDBRANCHID, 0);
            fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_ICREATEDAGENTID, 0);
            fieldManager.Declare(_ETBLARAPBATCHDEFAULTS_IMODIFIEDAGENTID, 0);

            // Set PK Field 
            fieldManager.Declare(IDARAPBATCHDEFAULTS, 0, true);

            // Database Structure
            tableName = TABLENAME;
            // Gives the base class the table name and the name of the branch column for this
            // record type.
            branchIDFieldName = _ETBLARAPBATCHDEFAULTS_IBRANCHID;
        }

        /// <summary>
        /// Factory that rejects 0 before any database work and otherwise loads through Get(int).
        /// The caller therefore gets either a populated instance or the exception thrown by
        /// Get(string) when no row matches.
        /// </summary>
        public static DBARAPBatchDefaults GetRecord(int idARAPBatchDefaults)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating ARAPBatchDefaults from PK");
            if (idARAPBatchDefaults == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate ARAPBatchDefaults with idARAPBatchDefaults == 0");
            }

            DBARAPBatchDefaults instance = new DBARAPBatchDefaults();
            instance.Get(idARAPBatchDefaults);
            return instance; 
        }

		#region Get/List

		/// <summary>
		/// Get Record - <see cref="RecordWrapperBase.Get(int)"/>
		/// </summary>
		public override void Get(int idARAPBatchDefaults)
		{
			// Builds the where-text from the key and delegates to Get(string). For example, an id
			// of 42 produces the condition "idARAPBatchDefaults = 42", surrounded by whitespace.
			string criteria = null;

            criteria = string.Format(
            @"
				idARAPBatchDefaults = {0} 
			", idARAPBatchDefaults);
			Get(criteria);
		}

        /// <summary>
        /// Get Record - <see cref="RecordWrapperBase.Get(string)"/>
        /// </summary>
        public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblARAPBatchDefaults");
            SqlConnection sqlConn = RecordWrapperBase.dbConn;
            // The criteria text is appended directly after "where", so it must be a complete SQL
            // condition on this table's columns, without the word where itself.
            SqlCommand sqlSelect = new SqlCommand("select top 1 * from [_etblARAPBatchDefaults] where ", sqlConn);
			sqlSelect.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Null or empty criteria fail here, before the connection is checked, so this error is
            // the one reported even when no connection exists.
            if (criteria == string.Empty || criteria == null)
			{
				throw new EvolutionException("Cannot retrieve _etblARAPBatchDefaults record without criteria");
			}
			else
				sqlSelect.CommandText += criteria;

            // Check database connection
            if (sqlConn == null)
            {
                throw new EvolutionDatabaseException("Record (_etblARAPBatchDefaults) cannot be retrieved: database connection has not been initialised.");
            }

            // Check database connection state, and re-connect
            if (sqlConn.State == System.Data.ConnectionState.Closed)
            {
                sqlConn.Open();
            }

            // When a transaction is open on the connection, SqlClient requires every command on
            // that connection to carry it, so each command here copies
            // DatabaseContext.DBTransaction.
            if (DatabaseContext.DBTransaction != null)
                sqlSelect.Transaction = DatabaseContext.DBTransaction;

            // Together with "top 1", CommandBehavior.SingleRow means only the first matching row
            // is read, even when the criteria match several rows.
            SqlDataReader sqlReader = sqlSelect.ExecuteReader(CommandBehavior.SingleRow);
			// When nothing matches, the reader is closed before throwing, so the connection is
			// free for later commands; the message includes the trimmed criteria.
			if ( ! sqlReader.HasRows )
			{
                sqlReader.Close();
                throw new EvolutionDatabaseException("ARAPBatchDefaults record with '{0}' was not found.", criteria.Trim());
			}

            // The finally block closes the reader even if readFields throws, because an open
            // reader would block further commands on the same connection.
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

		/// <summary>
		/// Retrieve the PK from any data specified by criteria
		/// </summary>
		/// <param name="criteria">protection criteria</param>
		/// <returns>idARAPBatchDefaults</returns>
        [DebuggerStepThrough]
		public static int GetID( string criteria)
		{
			// Passes empty joins and an empty order, so only a where clause is added to the query.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
        /// Retrieve the PK from any data specified by a join, filter and sort criteria
		/// </summary>
        [DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblARAPBatchDefaults");
            SqlConnection sqlConn = RecordWrapperBase.dbConn;
            // Join text follows the alias "core", so joins and filters can refer to core.column.
            // The where and order by clauses are added only when their text is non-empty. For
            // example, filters "iDCModule = 3" with order "idARAPBatchDefaults desc" gives "...
            // core  where iDCModule = 3 order by idARAPBatchDefaults desc". A null filters or
            // order argument throws on .Length.
            SqlCommand sqlSelect = new SqlCommand(@"select top 1 idARAPBatchDefaults from [_etblARAPBatchDefaults] core " +
                joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), sqlConn);
			sqlSelect.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            

            // Check database connection
            if (sqlConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
            }

            // Check database connection state, and re-connect
            object value = null;
            if (sqlConn.State == System.Data.ConnectionState.Closed)
            {
                sqlConn.Open();
            }
            if (DatabaseContext.DBTransaction != null)
            {
                sqlSelect.Transaction = DatabaseContext.DBTransaction;
            }
            // ExecuteScalar returns null when no row matches, and that becomes -1 for the caller.
            // A matching row yields the key value, which is unboxed straight to int.
            value = sqlSelect.ExecuteScalar();
            if ( value == null )
                return -1;

            return (int)value;
		}

		#endregion

		#region List

        /// <summary>
        /// List ARAPBatchDefaults - <see cref="RecordWrapperBase.List(string, string)"/>
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters)
        {
            // Same as the three-argument List, but with no order by clause.
            return List(joins, filters, string.Empty);
        }

        /// <summary>
        /// List ARAPBatchDefaults
        /// </summary>
        [DebuggerStepThrough]
        public static DataTable List(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblARAPBatchDefaults");
            SqlConnection sqlConn = RecordWrapperBase.dbConn;
            // Builds the query the same way as GetID, but selects every column of every matching
            // row.
            SqlCommand sqlSelect = new SqlCommand(@"select * from [_etblARAPBatchDefaults] core " +
                joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), sqlConn);
			sqlSelect.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // SqlDataAdapter.Fill opens a closed connection for the duration of the fill and
            // closes it again, so no explicit Open happens here.
            SqlDataAdapter sqlAdapter = new SqlDataAdapter();
            DataTable dtblResult = new DataTable();

            // Populate 
            sqlAdapter.SelectCommand = sqlSelect;

            if (DatabaseContext.DBTransaction != null)
            {
                sqlSelect.Transaction = DatabaseContext.DBTransaction;
            }
            // When no row matches, the result is a DataTable with no rows rather than null.
            sqlAdapter.Fill(dtblResult);
            return dtblResult;
        }
		
		#endregion

		#endregion Get/List

		#region Insert / Update / Delete

		/// <summary>
        /// Add new entry to database, set PK
		/// </summary>
        [DebuggerStepThrough]
        public void Insert()
        {
            // Writes every writable field as a new row and reads back the new identity within the
            // same command batch.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblARAPBatchDefaults");
            SqlConnection sqlConn = RecordWrapperBase.dbConn;
            SqlCommand sqlInsert = new SqlCommand("", sqlConn);
            StringBuilder sqlBuffer = new StringBuilder();

            // Build the insert statement

            sqlBuffer.Append("insert into [_etblARAPBatchDefaults] (\n");
            bool firstField = true;
            // Both loops walk the same writableFields.FieldNames, so column names and @-parameters
            // line up by position. firstField puts a comma before every name except the first. For
            // example, fields A and B give "(\n\t A\n\t,B\n)\nvalues (\n\t @A\n\t,@B\n)".
            foreach (string name in writableFields.FieldNames)
            {
                if (firstField) { sqlBuffer.Append("	 "); } else { sqlBuffer.Append("	,"); }
                sqlBuffer.Append(name + "\n");
                firstField = false;
            }
            sqlBuffer.Append(")\nvalues (\n");

            firstField = true;
            // The parameter names built in this loop must match the names added in the parameter
            // loop below, character for character.
            foreach (string name in writableFields.FieldNames)
            {
                if (firstField) { sqlBuffer.Append("	 @"); } else { sqlBuffer.Append("	,@"); }
                sqlBuffer.Append(name + "\n");
                firstField = false;
            }
            // scope_identity() returns the identity generated in this scope, so the batch's scalar
            // result is the new row's key.
            sqlBuffer.Append(")\nselect scope_identity() ");

            sqlInsert.CommandText = sqlBuffer.ToString();

            // set parameters
            foreach (string name in writableFields.FieldNames)
            {
                // A date field still holding the Defaults.NullDate marker is stored as NULL; every
                // other value is passed through unchanged.
                if (fields[name] is DateTime && ((DateTime)fields[name] == Defaults.NullDate))
                    sqlInsert.Parameters.AddWithValue("@" + name, DBNull.Value);
                else
                    sqlInsert.Parameters.AddWithValue("@" + name, fields[name]);
            }

			// Check database connection
            if (sqlConn == null)
            {
                throw new EvolutionDatabaseException("Record (_etblARAPBatchDefaults) cannot be inserted: database connection has not been initialised.");
            }

            // Check database connection state, and re-connect
            if (sqlConn.State == System.Data.ConnectionState.Closed)
            {
                sqlConn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
                sqlInsert.Transaction = DatabaseContext.DBTransaction;

            sqlInsert.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // scope_identity() returns a numeric value, so Convert.ToInt32 is needed before the
            // result is stored as the key in rawFields.
            rawFields[IDARAPBATCHDEFAULTS] = Convert.ToInt32(sqlInsert.ExecuteScalar());
        }
		
		/// <summary>
		/// Update record
		/// </summary>
        [DebuggerStepThrough]
        public void Update()
        {
            // Sends only the fields in modifiedFields and locates the row by the key value held in
            // fields.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblARAPBatchDefaults");
            // When nothing has been modified, Update returns before the connection is checked or
            // any SQL is built.
            if (modifiedFields.Count == 0)
                return;

            SqlConnection sqlConn = DatabaseContext.DBConnection;
            SqlCommand sqlUpdate = new SqlCommand("", sqlConn);
            StringBuilder sqlBuffer = new StringBuilder();

            sqlBuffer.Append("update [_etblARAPBatchDefaults] set\n");
            bool firstField = true;
            // Each modified field becomes "name = @name", with a comma before every entry except
            // the first. For example, with only bAutoNumbers modified the statement reads "update
            // [_etblARAPBatchDefaults] set\n\t bAutoNumbers = @bAutoNumbers\nwhere
            // idARAPBatchDefaults = @idARAPBatchDefaults\n".
            foreach (string name in modifiedFields.FieldNames)
            {
                if (firstField) { sqlBuffer.Append("	 "); } else { sqlBuffer.Append("	,"); }
                sqlBuffer.Append(name + " = @" + name + "\n");
                firstField = false;
            }

            sqlBuffer.Append("where ");
            sqlBuffer.Append("idARAPBatchDefaults = @idARAPBatchDefaults\n");

            sqlUpdate.CommandText = sqlBuffer.ToString();

            // add data
            foreach (string name in modifiedFields.FieldNames)
            {
                // As in Insert, the Defaults.NullDate marker is stored as NULL.
                if (fields[name] is DateTime && (DateTime)fields[name] == Defaults.NullDate)
                    sqlUpdate.Parameters.AddWithValue("@" + name, DBNull.Value);
                else
                    sqlUpdate.Parameters.AddWithValue("@" + name, fields[name]);
            }
            // The where parameter is added after the set parameters and takes its value from
            // fields[IDARAPBATCHDEFAULTS].
            sqlUpdate.Parameters.AddWithValue("@idARAPBatchDefaults", fields[IDARAPBATCHDEFAULTS]);

            if (DatabaseContext.DBTransaction != null)
            {
                sqlUpdate.Transaction = DatabaseContext.DBTransaction;
            }

            sqlUpdate.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Check database connection
            if (sqlConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
            }

            // Check database connection state, and re-connect
            if (sqlConn.State == System.Data.ConnectionState.Closed)
            {
                sqlConn.Open();
            }

            // When Defaults.OutputSqlToStream is set, the command is passed to
            // Defaults.AddCommandToStream instead of being executed, so the affected-row check
            // below is skipped.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(sqlUpdate);
            }
            else
            {
                // Zero affected rows means no row has this key, and that is reported as an
                // exception.
                if (sqlUpdate.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
		}
		
		/// <summary>
		/// Delete this record. Record must have been loaded.
		/// </summary>
        [DebuggerStepThrough]
        public void Delete()
        {
            // The record must already be loaded, because the where clause is built from the
            // current values of every read-only field.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatchDefaults");
            SqlConnection sqlConn = RecordWrapperBase.dbConn;
            SqlCommand sqlDelete = new SqlCommand("", sqlConn);
            StringBuilder sqlBuffer = new StringBuilder();

            // Build the delete statement
            sqlBuffer.Append("delete from [_etblARAPBatchDefaults] where ");
            bool firstField = true;
            foreach (string name in readOnlyFields.FieldNames)
            {
                // Each read-only field adds "name = @name", joined by "and". When the key is the
                // only read-only field, the statement is "delete from [_etblARAPBatchDefaults]
                // where idARAPBatchDefaults = @idARAPBatchDefaults\n".
                if (!firstField) { sqlBuffer.Append("\n	 and "); }
                sqlBuffer.Append(name + " = @" + name  + "\n");
                firstField = false;
            }
            sqlDelete.CommandText = sqlBuffer.ToString();

            // Add parameters
            foreach (string name in readOnlyFields.FieldNames)
            {
                // Parameter values are read from fields under the same names that were used to
                // build the where clause.
                sqlDelete.Parameters.AddWithValue("@" + name, fields[name]);
            }

            // Check database connection
            if (sqlConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }

            // Check database connection state, and re-connect
            if (sqlConn.State == System.Data.ConnectionState.Closed)
            {
                sqlConn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
                sqlDelete.Transaction = DatabaseContext.DBTransaction;

            sqlDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // As in Update, streaming mode hands the command to Defaults.AddCommandToStream
            // instead of running it.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(sqlDelete);
            }
            else
            {
                // Zero deleted rows means no row matched the loaded values, and that raises an
                // exception.
                if (sqlDelete.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
		}
		
		/// <summary>
		/// Delete a record by its PK
		/// </summary>	
        [DebuggerStepThrough]
        public static void Delete(int idARAPBatchDefaults)
        {
            // Deletes by key without loading an instance first; the key is passed as a parameter
            // rather than placed in the SQL text.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblARAPBatchDefaults");
            SqlConnection sqlConn = RecordWrapperBase.dbConn;
            SqlCommand sqlDelete = new SqlCommand("", sqlConn);

            // build delete statement
			sqlDelete.CommandText = @"delete from [_etblARAPBatchDefaults] 
				where idARAPBatchDefaults = @idARAPBatchDefaults " ;
            sqlDelete.Parameters.AddWithValue("@idARAPBatchDefaults", idARAPBatchDefaults);

            // Check database connection
            if (sqlConn == null)
            {
                throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
            }

            // Check database connection state, and re-connect
            if (sqlConn.State == System.Data.ConnectionState.Closed)
            {
                sqlConn.Open();
            }

            if (DatabaseContext.DBTransaction != null)
            {
                sqlDelete.Transaction = DatabaseContext.DBTransaction;
            }

            sqlDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

            // Same streaming switch as the instance Delete: the command is either sent to the
            // stream or executed.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(sqlDelete);
            }
            else
            {
                // When no row has the given key, nothing is deleted and an exception is thrown.
                if (sqlDelete.ExecuteNonQuery() == 0)
                {
                    throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
                }
            }
		}
		
		#endregion Insert / Update / Delete


		#region Fields
		
		// PK
		/// <summary>
		/// idARAPBatchDefaults{PK, bigint, allow null}
		/// </summary>
		public int idARAPBatchDefaults 
        { 
            // The key is read and written through readOnlyFields, which is also the collection the
            // instance Delete matches on.
            get { return (int)readOnlyFields[IDARAPBATCHDEFAULTS]; } 
            set { readOnlyFields[IDARAPBATCHDEFAULTS] = value; }
        }
	
		/// <summary>
		/// iDCModule{bigint, allow null}
		/// </summary>
		public int iDCModule 
        { 
            // The getter unboxes directly, so a value of any other type stored under this name
            // throws InvalidCastException.
            get { return (int)fields[IDCMODULE]; } 
            set { fields[IDCMODULE] = value; }
        }
	
		/// <summary>
		/// bAutoNumbers{bit, allow null}
		/// </summary>
		public bool bAutoNumbers 
        { 
            // Unboxes to bool; the constructor's default is false.
            get { return (bool)fields[BAUTONUMBERS]; } 
            set { fields[BAUTONUMBERS] = value; }
        }
	
		/// <summary>
		/// iAutoNumPadLength{int, allow null}
		/// </summary>
		public int iAutoNumPadLength 
        { 
            // Integer pad length with a constructor default of 0; no range check is applied on
            // set.
            get { return (int)fields[IAUTONUMPADLENGTH]; } 
            set { fields[IAUTONUMPADLENGTH] = value; }
        }
	
		/// <summary>
		/// cAutoNumPrefix{nvarchar[25], allow null}
		/// </summary>
		public string cAutoNumPrefix 
        { 
            // The getter casts directly to string; the setter never stores null, so the value read
            // back is a string.
            get { return (string)fields[CAUTONUMPREFIX]; } 
            set
            {
                // A null value is stored as an empty string. A value up to 25 characters is
                // accepted, and one of 26 or more throws while leaving the field unchanged.
                if (value == null)
                    fields[CAUTONUMPREFIX] = string.Empty;
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoNumPrefix'" +
                        " in table '_etblARAPBatchDefaults' accepts a maximum character length of 25.");
                }
                else
                    fields[CAUTONUMPREFIX] = value;
            }
        }
	
		/// <summary>
		/// bAutoRefNumbers{bit, allow null}
		/// </summary>
		public bool bAutoRefNumbers 
        { 
            // Unboxes to bool; the constructor's default is false.
            get { return (bool)fields[BAUTOREFNUMBERS]; } 
            set { fields[BAUTOREFNUMBERS] = value; }
        }
	
		/// <summary>
		/// iAutoRefNumPadLength{int, allow null}
		/// </summary>
		public int iAutoRefNumPadLength 
        { 
            // Integer pad length with a constructor default of 0; no range check is applied on
            // set.
            get { return (int)fields[IAUTOREFNUMPADLENGTH]; } 
            set { fields[IAUTOREFNUMPADLENGTH] = value; }
        }
	
		/// <summary>
		/// cAutoRefNumPrefix{nvarchar[25], allow null}
		/// </summary>
		public string cAutoRefNumPrefix 
        { 
            get { return (string)fields[CAUTOREFNUMPREFIX]; } 
            set
            {
                // Same rule as cAutoNumPrefix: null becomes an empty string, and anything longer
                // than 25 characters throws with the field unchanged.
                if (value == null)
                    fields[CAUTOREFNUMPREFIX] = string.Empty;
                else if (value.Length > 25)
                {
                    throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAutoRefNumPrefix'" +
                        " in table '_etblARAPBatchDefaults' accepts a maximum character length of 25.");
                }
                else
                    fields[CAUTOREFNUMPREFIX] = value;
            }
        }
		/// <summary>
		/// _etblARAPBatchDefaults_iBranchID
		/// </summary>
		public int _etblARAPBatchDefaults_iBranchID 
        { 
            // Settable branch column; the constructor names it to the base class as
            // branchIDFieldName.
            get { return (int)fields[_ETBLARAPBATCHDEFAULTS_IBRANCHID]; } 
            set { fields[_ETBLARAPBATCHDEFAULTS_IBRANCHID] = value;}
        }
	
		/// <summary>
		/// _etblARAPBatchDefaults_dCreatedDate{datetime, allow null}
		/// </summary>
		public DateTime _etblARAPBatchDefaults_dCreatedDate 
        { 
            // DBNull in the field is turned into Defaults.NullDate, so callers test against that
            // marker rather than against DBNull. There is no setter.
            get { return fields[_ETBLARAPBATCHDEFAULTS_DCREATEDDATE] == DBNull.Value ? Defaults.NullDate: (DateTime)fields[_ETBLARAPBATCHDEFAULTS_DCREATEDDATE];} 
        }
	
		/// <summary>
		/// _etblARAPBatchDefaults_dModifiedDate{datetime, allow null}
		/// </summary>
		public DateTime _etblARAPBatchDefaults_dModifiedDate 
        { 
            // Converts DBNull the same way as the created date and also has no setter, so only
            // loading a row can change the value.
            get { return fields[_ETBLARAPBATCHDEFAULTS_DMODIFIEDDATE] == DBNull.Value ? Defaults.NullDate: (DateTime)fields[_ETBLARAPBATCHDEFAULTS_DMODIFIEDDATE];} 
        }
	
		/// <summary>
		/// _etblARAPBatchDefaults_iCreatedBranchID{bigint, allow null}
		/// </summary>
		public int _etblARAPBatchDefaults_iCreatedBranchID 
        { 
            // Get-only: the value comes from loading a row or from the constructor default of 0.
            get { return (int)fields[_ETBLARAPBATCHDEFAULTS_ICREATEDBRANCHID]; } 
        }
	
		/// <summary>
		/// _etblARAPBatchDefaults_iModifiedBranchID{bigint, allow null}
		/// </summary>
		public int _etblARAPBatchDefaults_iModifiedBranchID 
        { 
            // Get-only and cast directly to int, like the other audit IDs.
            get { return (int)fields[_ETBLARAPBATCHDEFAULTS_IMODIFIEDBRANCHID]; } 
        }
	
		/// <summary>
		/// _etblARAPBatchDefaults_iCreatedAgentID{bigint, allow null}
		/// </summary>
		public int _etblARAPBatchDefaults_iCreatedAgentID 
        { 
            // Get-only, with a constructor default of 0.
            get { return (int)fields[_ETBLARAPBATCHDEFAULTS_ICREATEDAGENTID]; } 
        }
	
		/// <summary>
		/// _etblARAPBatchDefaults_iModifiedAgentID{bigint, allow null}
		/// </summary>
		public int _etblARAPBatchDefaults_iModifiedAgentID 
        { 
            // Get-only, with a constructor default of 0.
            get { return (int)fields[_ETBLARAPBATCHDEFAULTS_IMODIFIEDAGENTID]; } 
        }
		#endregion
        #region Clone Support

        /// <see cref="ICloneable.Clone"/>
        public override object Clone()
        {
            // MemberwiseClone would leave the copy sharing this object's fieldManager. The copy is
            // given fieldManager.Clone() instead, and mapFieldManager is called after the swap so
            // the copy is set up against its own manager.
            DBARAPBatchDefaults clone = this.MemberwiseClone() as DBARAPBatchDefaults;
            clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
            clone.mapFieldManager();
            return clone;
        }

        #endregion

	}
}
