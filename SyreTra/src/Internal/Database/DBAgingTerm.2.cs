/*
 * Maps one row of the _etblTerms table onto an object whose column values live in field
 * collections kept by the base class. The constructor declares every column with a default and
 * names the primary key, table and branch column. Get then fills the fields from a single row
 * through readFields, while the static GetID and List run caller-built joins, filters and ordering
 * against the table. Insert, Update and both Delete forms build parameterised commands from the
 * writable, modified and read-only field sets. Every command enlists in
 * DatabaseContext.DBTransaction when one is active, and Update and both Deletes hand the command
 * to Defaults.AddCommandToStream instead of running it when Defaults.OutputSqlToStream is set.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;

	/// <summary>
	/// The <see cref="AgingTerm" /> business class represents a <see cref="Agingterm" /> record in the system.
	/// </summary>
	internal class DBAgingTerm : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Table name used by GetID and List; Get, Insert, Update and both Delete methods write
		/// [_etblTerms] literally in their SQL, so changing this constant alone leaves those
		/// methods on the old table.
		/// </summary>
		public const string TABLENAME = "_etblTerms";
		/// <summary>
		/// Primary key column: the constructor re-declares it as the key, GetID selects it, Update
		/// matches on it, and the static Delete and Get(int) build their conditions on it.
		/// </summary>
		public const string ITERMID = "iTermID";
		public const string IMODULE = "iModule";
		public const string CCODE = "cCode";
		public const string CDESCRIPTION = "cDescription";
		public const string ITERMDESCOPTION = "iTermDescOption";
		public const string CTERMDESC1 = "cTermDesc1";
		public const string CTERMDESC2 = "cTermDesc2";
		public const string CTERMDESC3 = "cTermDesc3";
		public const string CTERMDESC4 = "cTermDesc4";
		public const string CTERMDESC5 = "cTermDesc5";
		public const string CTERMDESC6 = "cTermDesc6";
		public const string CTERMDESC7 = "cTermDesc7";
		public const string IAGETYPEOPTION = "iAgeTypeOption";
		public const string IINTERVALOPTION = "iIntervalOption";
		public const string IINTERVAL1DAYS = "iInterval1Days";
		public const string IINTERVAL2DAYS = "iInterval2Days";
		public const string IINTERVAL3DAYS = "iInterval3Days";
		public const string IINTERVAL4DAYS = "iInterval4Days";
		public const string IINTERVAL5DAYS = "iInterval5Days";
		public const string IINTERVAL6DAYS = "iInterval6Days";
		public const string IINTERVAL7DAYS = "iInterval7Days";
		public const string DSTATECLOSEDATE1 = "dStateCloseDate1";
		public const string DSTATECLOSEDATE2 = "dStateCloseDate2";
		public const string DSTATECLOSEDATE3 = "dStateCloseDate3";
		public const string DSTATECLOSEDATE4 = "dStateCloseDate4";
		public const string DSTATECLOSEDATE5 = "dStateCloseDate5";
		public const string DSTATECLOSEDATE6 = "dStateCloseDate6";
		public const string DSTATECLOSEDATE7 = "dStateCloseDate7";
		public const string BAUTOSETTOPERIOD = "bAutoSetToPeriod";
		public const string CAGE1MESSAGE1 = "cAge1Message1";
		public const string CAGE1MESSAGE2 = "cAge1Message2";
		public const string CAGE2MESSAGE1 = "cAge2Message1";
		public const string CAGE2MESSAGE2 = "cAge2Message2";
		public const string CAGE3MESSAGE1 = "cAge3Message1";
		public const string CAGE3MESSAGE2 = "cAge3Message2";
		public const string CAGE4MESSAGE1 = "cAge4Message1";
		public const string CAGE4MESSAGE2 = "cAge4Message2";
		public const string CAGE5MESSAGE1 = "cAge5Message1";
		public const string CAGE5MESSAGE2 = "cAge5Message2";
		public const string CAGE6MESSAGE1 = "cAge6Message1";
		public const string CAGE6MESSAGE2 = "cAge6Message2";
		public const string CAGE7MESSAGE1 = "cAge7Message1";
		public const string CAGE7MESSAGE2 = "cAge7Message2";
		/// <summary>
		/// Branch and audit columns carry the table name as a prefix; the branch column name is
		/// also handed to the base class as branchIDFieldName, and the created and modified columns
		/// are exposed only through getters further down.
		/// </summary>
		public const string _ETBLTERMS_IBRANCHID = "_etblTerms_iBranchID";
		public const string _ETBLTERMS_DCREATEDDATE = "_etblTerms_dCreatedDate";
		public const string _ETBLTERMS_DMODIFIEDDATE = "_etblTerms_dModifiedDate";
		public const string _ETBLTERMS_ICREATEDBRANCHID = "_etblTerms_iCreatedBranchID";
		public const string _ETBLTERMS_IMODIFIEDBRANCHID = "_etblTerms_iModifiedBranchID";
		public const string _ETBLTERMS_ICREATEDAGENTID = "_etblTerms_iCreatedAgentID";
		public const string _ETBLTERMS_IMODIFIEDAGENTID = "_etblTerms_iModifiedAgentID";

		/// <summary>
		/// Constructor logic only. Do not touch, change or move this region!
		/// </summary>
		#region Constructor
		public DBAgingTerm()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgingTerm");

			// Each Declare call registers a column with the value a new or unloaded record
			// carries: 0 for integers, an empty string for text, false for the flag and
			// Defaults.NullDate for dates, which Insert and Update later send as DBNull.
			this.fieldManager.Declare(DBAgingTerm.ITERMID, 0);
			this.fieldManager.Declare(DBAgingTerm.IMODULE, 0);
			this.fieldManager.Declare(DBAgingTerm.CCODE, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CDESCRIPTION, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.ITERMDESCOPTION, 0);
			this.fieldManager.Declare(DBAgingTerm.CTERMDESC1, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CTERMDESC2, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CTERMDESC3, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CTERMDESC4, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CTERMDESC5, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CTERMDESC6, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CTERMDESC7, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.IAGETYPEOPTION, 0);
			this.fieldManager.Declare(DBAgingTerm.IINTERVALOPTION, 0);
			this.fieldManager.Declare(DBAgingTerm.IINTERVAL1DAYS, 0);
			this.fieldManager.Declare(DBAgingTerm.IINTERVAL2DAYS, 0);
			this.fieldManager.Declare(DBAgingTerm.IINTERVAL3DAYS, 0);
			this.fieldManager.Declare(DBAgingTerm.IINTERVAL4DAYS, 0);
			this.fieldManager.Declare(DBAgingTerm.IINTERVAL5DAYS, 0);
			this.fieldManager.Declare(DBAgingTerm.IINTERVAL6DAYS, 0);
			this.fieldManager.Declare(DBAgingTerm.IINTERVAL7DAYS, 0);
			this.fieldManager.Declare(DBAgingTerm.DSTATECLOSEDATE1, Defaults.NullDate);
			this.fieldManager.Declare(DBAgingTerm.DSTATECLOSEDATE2, Defaults.NullDate);
			this.fieldManager.Declare(DBAgingTerm.DSTATECLOSEDATE3, Defaults.NullDate);
			this.fieldManager.Declare(DBAgingTerm.DSTATECLOSEDATE4, Defaults.NullDate);
			this.fieldManager.Declare(DBAgingTerm.DSTATECLOSEDATE5, Defaults.NullDate);
			this.fieldManager.Declare(DBAgingTerm.DSTATECLOSEDATE6, Defaults.NullDate);
			this.fieldManager.Declare(DBAgingTerm.DSTATECLOSEDATE7, Defaults.NullDate);
			this.fieldManager.Declare(DBAgingTerm.BAUTOSETTOPERIOD, false);
			this.fieldManager.Declare(DBAgingTerm.CAGE1MESSAGE1, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE1MESSAGE2, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE2MESSAGE1, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE2MESSAGE2, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE3MESSAGE1, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE3MESSAGE2, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE4MESSAGE1, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE4MESSAGE2, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE5MESSAGE1, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE5MESSAGE2, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE6MESSAGE1, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE6MESSAGE2, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE7MESSAGE1, string.Empty);
			this.fieldManager.Declare(DBAgingTerm.CAGE7MESSAGE2, string.Empty);
			this.fieldManager.Declare(DBAgingTerm._ETBLTERMS_IBRANCHID, 0);
			this.fieldManager.Declare(DBAgingTerm._ETBLTERMS_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(DBAgingTerm._ETBLTERMS_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(DBAgingTerm._ETBLTERMS_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(DBAgingTerm._ETBLTERMS_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(DBAgingTerm._ETBLTERMS_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(DBAgingTerm._ETBLTERMS_IMODIFIEDAGENTID, 0);

			// Set Primary Key data.
			this.fieldManager.Declare(DBAgingTerm.ITERMID, 0, true);

			// Set memebers required by base class.
			this.tableName = DBAgingTerm.TABLENAME;
			// branchIDFieldName receives the column name, not a value; the branch value itself
			// stays in the _etblTerms_iBranchID field declared above with 0.
			this.branchIDFieldName = DBAgingTerm._ETBLTERMS_IBRANCHID;
		}
		#endregion

		/// <summary>
		/// Static factory method. Instantiate and retrieve a <see cref="AgingTerm">AgingTerm</see> record from PK values.
		/// </summary>
		/// <returns><see cref="AgingTerm">AgingTerm</see></returns>
		public static DBAgingTerm GetRecord(int iTermID)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating AgingTerm from PK");

			// Zero, the iTermID a freshly constructed object holds, is refused before any database
			// work, so this path never runs a query for it.
			if (0 == iTermID)
			{
				throw new EvolutionDatabaseException("Cannot instantiate AgingTerm with iTermID == 0");
			}

			// The new object is returned only once Get has found and read the row; if nothing
			// matches, Get throws and the caller receives no object.
			DBAgingTerm obj = new DBAgingTerm();
			obj.Get(iTermID);
			return obj;
		}

		/// <summary>Get a <see cref="AgingTerm">AgingTerm</see> record when a primary key is known.</summary>
		/// <param name="iTermID">Primary key</param>
		public override void Get(int iTermID)
		{
			// The id is formatted straight into the condition text, e.g. 7 gives "iTermID = 7"
			// padded with line breaks and tabs; Get(string) appends it after "where" and trims it
			// only for its not-found message.
			StringBuilder selectQuery = new StringBuilder();
			selectQuery.AppendFormat(@"
				iTermID = {0} 
			", iTermID);

			this.Get(selectQuery.ToString()); // Call overloaded function
		}

		/// <summary>Get a <see cref="AgingTerm">AgingTerm</see> using a custom filter string.</summary>
		/// <param name="criteria">Filter string.</param>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _etblTerms");

			// Create SqlConnection string...
			SqlConnection connection = dbConn;
			// The command text ends in "where ", so the criteria is appended verbatim and must be
			// a complete SQL condition; "top 1" keeps only the first match when several rows
			// qualify.
			SqlCommand command = new SqlCommand("select top 1 * from [_etblTerms] where ", connection);
			// DatabaseContext.DefaultCommandTimeout is applied to every command this class builds,
			// including the select that List hands to its data adapter.
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// A null or empty criteria is refused here, after the command object exists but before
			// anything is sent, since the text would otherwise end in a bare "where".
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _etblTerms record without criteria");
			}

			command.CommandText += criteria;

			// Check if connection is null...
			if (null == connection)
			{
				throw new EvolutionDatabaseException("Record (_etblTerms) cannot be retrieved: database connection has not been initialised.");
			}

			// Open connection (if it's closed)...
			if (System.Data.ConnectionState.Closed == connection.State)
			{
				// Only a Closed connection is opened; other states are left as they are, and
				// nothing in this class closes the connection afterwards, so it stays open for
				// later calls.
				connection.Open();
			}

			// Set SQL transaction object if transaction is currently active...
			if (DatabaseContext.DBTransaction != null)
			{
				// A command running on a connection with an active local transaction must carry
				// that transaction, so each method attaches DatabaseContext.DBTransaction whenever
				// it is set.
				command.Transaction = DatabaseContext.DBTransaction;
			}

			// SingleRow tells the reader only one row is wanted, matching the "top 1" in the query
			// text.
			SqlDataReader oReader = command.ExecuteReader(CommandBehavior.SingleRow);

			if (false == oReader.HasRows)
			{
				// The reader is closed by hand here because the try/finally below is not yet in
				// effect; the message shows the trimmed criteria, e.g. "iTermID = 7".
				oReader.Close();
				throw new EvolutionDatabaseException("AgingTerm record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				oReader.Read();
				// readFields copies the current row into the field collections; the finally block
				// closes the reader even if that copy throws.
				readFields(oReader);
			}
			finally
			{
				oReader.Close();
			}
		}

		/// <summary>Get the ID of a <see cref="AgingTerm">AgingTerm</see> using a custom filter string.</summary>
		/// <param name="criteria">Filter string.</param>
		/// <returns>ID of Aging Term (iTermID). -1 if a record could not be found.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public new static int GetID(string criteria)
		{
			// Shorthand with no joins and no ordering; criteria must not be null, since the
			// three-argument form reads its Length.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>Get the ID of a <see cref="DBAgingTerm" /> using custom filter criteria, sorting and joins.</summary>
		/// <param name="joins">Left/Inner SQL joins.</param>
		/// <param name="filters">Filter string.</param>
		/// <param name="order">Order by string.</param>
		/// <returns>ID of Aging Term (iTermID). -1 if a record could not be found.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public new static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _etblTerms");

			// Create SqlConnection string...
			SqlConnection connection = dbConn;
			// The table is aliased core so joins and filters can refer to its columns; "where" and
			// "order by" are added only for non-empty strings, and filters and order must be
			// non-null because their Length is read. Example: joins "", filters "iModule = 1",
			// order "" gives "select top 1 iTermID from [_etblTerms] core  where iModule = 1".
			SqlCommand command = new SqlCommand(
				"select top 1 " + ITERMID +
				" from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? (" where " + filters) : string.Empty) +
				(order.Length > 0 ? (" order by " + order) : string.Empty),
				connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Check if connection is null...
			if (null == connection)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object oNumber = null;

			// Open connection (if it's closed)...
			if (System.Data.ConnectionState.Closed == connection.State)
			{
				connection.Open();
			}

			// Set SQL transaction object if transaction is currently active...
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			// Do query and get resultset...
			oNumber = command.ExecuteScalar();

			// ExecuteScalar yields null when the query returns no row, which is reported as -1; a
			// found id is unboxed with a plain int cast.
			if (oNumber == null)
			{
				return -1;
			}

			return (int)oNumber;
		}

		/// <summary>Get a <see cref="AgingTerm">AgingTerm</see> table using custom filter criteria.</summary>
		/// <param name="filters">Filter string.</param>
		/// <param name="joins">Left/Inner SQL joins.</param>
		/// <returns>DataTable containing the matching records.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public new static DataTable List(string joins, string filters)
		{
			// Passes an empty order string, so no "order by" clause is added.
			return List(joins, filters, string.Empty);
		}

		/// <summary>Get a <see cref="AgingTerm">AgingTerm</see> table using custom filter criteria, sorting and joins.</summary>
		/// <param name="filters">Filter string.</param>
		/// <param name="joins">Left/Inner SQL joins.</param>
		/// <param name="order">Order by string.</param>
		/// <returns>DataTable containing the matching records.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public new static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _etblTerms");

			// Create SqlConnection string...
			SqlConnection connection = dbConn;
			// Same text shape as GetID, but select * returns every column of core and, when joins
			// are given, of the joined tables as well.
			SqlCommand command = new SqlCommand(
				"select * from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? (" where " + filters) : string.Empty) +
				(order.Length > 0 ? (" order by " + order) : string.Empty),
				connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter oAdapter = new SqlDataAdapter();
			DataTable table = new DataTable();

			oAdapter.SelectCommand = command;

			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			// Unlike the other methods, List neither checks nor opens the connection itself;
			// SqlDataAdapter.Fill opens a closed connection for the call and closes it again, and
			// leaves an already open one open.
			oAdapter.Fill(table);

			// An empty DataTable, not an exception, signals that nothing matched.
			return table;
		}

		/// <summary>Insert an <see cref="AgingTerm">AgingTerm</see> record.</summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _etblTerms");

			// Create SqlConnection object.
			SqlConnection connection = dbConn;
			// The command starts with empty text; the statement is assembled below from
			// writableFields and assigned before any parameter is added.
			SqlCommand oCommand = new SqlCommand("", connection);
			StringBuilder strSQL = new StringBuilder();

			// Begin building the resultset query
			strSQL.Append("insert into [_etblTerms] (\n");

			// Create field list
			bool bLoop = true;

			// The first column is prefixed with a space and each later one with a comma, so the
			// list never has a leading or trailing comma.
			foreach (string fieldName in this.writableFields.FieldNames)
			{
				if (bLoop == true)
				{
					strSQL.Append("\t ");
				}
				else
				{
					strSQL.Append("\t,");
				}
				strSQL.Append(fieldName + "\n");
				bLoop = false;
			}

			// Closes the column list and opens the values list; the newlines only keep the
			// generated SQL readable when inspected.
			strSQL.Append(")\nvalues (\n");

			bLoop = true;
			// The value list walks writableFields again in the same order, so the nth column pairs
			// with the nth parameter; with iModule and cCode the text reads "insert into
			// [_etblTerms] ( iModule, cCode ) values ( @iModule, @cCode ) select
			// scope_identity()".
			foreach (string fieldName in this.writableFields.FieldNames)
			{
				if (bLoop == true)
				{
					strSQL.Append("\t @");
				}
				else
				{
					strSQL.Append("\t,@");
				}
				strSQL.Append(fieldName + "\n");
				bLoop = false;
			}

			// scope_identity() returns the identity generated by this insert in the current scope,
			// so identities created by triggers on other tables do not affect the id read back.
			strSQL.Append(")\nselect scope_identity() ");
			oCommand.CommandText = strSQL.ToString();

			// Add parameters...
			foreach (string fieldName in this.writableFields.FieldNames)
			{
				// Each parameter is named @ plus the column name, matching the placeholders built
				// above.
				if ((this.fields[fieldName] is DateTime) == true && (DateTime)this.fields[fieldName] == Defaults.NullDate)
				{
					// This is a NULL DateTime (i.e. DateTime.MinValue).  SQL server won't save these, so substitute with a DBNull.Value.
					oCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					// Any other data type (including a DateTime with a value).
					oCommand.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
				}
			}

			// Check if connection is null...
			if (null == connection)
			{
				throw new EvolutionDatabaseException("Record (_etblTerms) cannot be inserted: database connection has not been initialised.");
			}

			// Open connection (if it's closed)...
			if (System.Data.ConnectionState.Closed == connection.State)
			{
				connection.Open();
			}

			// Set SQL transaction object if transaction is currently active...
			if (DatabaseContext.DBTransaction != null)
			{
				oCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// Execute query...
			oCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() comes back as a decimal, hence Convert.ToInt32 rather than a cast;
			// the new id is written straight into rawFields under the iTermID column.
			this.rawFields[DBAgingTerm.ITERMID] = Convert.ToInt32(oCommand.ExecuteScalar());
		}

		/// <summary>Update an <see cref="AgingTerm">AgingTerm</see> record.</summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _etblTerms");

			// With no modified fields nothing is built or sent, so an unchanged object never
			// reaches the no-rows check below.
			if (modifiedFields.Count == 0)
			{
				return;
			}

			// Create SqlConnection object.
			SqlConnection connection = DatabaseContext.DBConnection;
			SqlCommand oCommand = new SqlCommand("", connection);
			StringBuilder strSQL = new StringBuilder();

			// Begin query creation
			strSQL.Append("update [_etblTerms] set\n");

			// Create field list
			bool bLoop = true;

			// Only columns in modifiedFields are written; with cCode changed the text reads
			// "update [_etblTerms] set cCode = @cCode where iTermID = @iTermID".
			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (bLoop == true)
				{
					strSQL.Append("\t ");
				}
				else
				{
					strSQL.Append("\t,");
				}
				strSQL.Append(fieldName + " = @" + fieldName + "\n");
				bLoop = false;
			}

			// Create where clause (Primary Key)...
			strSQL.Append("where ");
			// The row is matched on the primary key alone, whose value is bound as @iTermID from
			// fields after the modified-column parameters.
			strSQL.Append("iTermID = @iTermID\n");
			oCommand.CommandText = strSQL.ToString();

			// Add parameters...
			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				// Same NullDate-to-DBNull handling as Insert, applied only to the modified fields.
				if ((fields[fieldName] is DateTime) == true && (DateTime)fields[fieldName] == Defaults.NullDate)
				{
					// This is a NULL DateTime (i.e. DateTime.MinValue).  SQL server won't save these, so substitute with a DBNull.Value.
					oCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				}
				else
				{
					// Any other data type (including a DateTime with a value).
					oCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}
			oCommand.Parameters.AddWithValue("@iTermID", fields[DBAgingTerm.ITERMID]);

			// Set SQL transaction object if transaction is currently active...
			if (DatabaseContext.DBTransaction != null)
			{
				oCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// Execute query...
			oCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Check if connection is null...
			if (null == connection)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			// Open connection (if it's closed)...
			if (System.Data.ConnectionState.Closed == connection.State)
			{
				connection.Open();
			}

			if (Defaults.OutputSqlToStream == true)
			{
				// When Defaults.OutputSqlToStream is true the finished command is handed to
				// Defaults.AddCommandToStream and not executed here, so the zero-rows check below
				// does not run.
				Defaults.AddCommandToStream(oCommand);
			}
			else
			{
				// If the execute statement affected no rows, throw an error.
				if (oCommand.ExecuteNonQuery() == 0)
				{
					// Zero affected rows means no row carried this iTermID, so the caller gets an
					// exception rather than a silent no-op.
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>Instance method to delete a <see cref="AgingTerm">AgingTerm</see> record based on the 
		/// current property values of the object.</summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblTerms");

			// Create SqlConnection object.
			SqlConnection connection = dbConn;
			SqlCommand oCommand = new SqlCommand("", connection);
			StringBuilder strSQL = new StringBuilder();

			// Begin building the resultset query
			strSQL.Append("delete from [_etblTerms] where ");

			// Create field list
			bool bLoop = true;
			// The where clause ANDs one equality per read-only field; with only iTermID registered
			// there it reads "delete from [_etblTerms] where iTermID = @iTermID".
			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				// bLoop turns false after the first field, so "and" appears only between
				// conditions, never before the first.
				if (false == bLoop)
				{
					strSQL.Append("\n\t and ");
				}
				strSQL.Append(fieldName + " = @" + fieldName + "\n");
				bLoop = false;
			}

			oCommand.CommandText = strSQL.ToString();

			// Add parameters...
			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				// Column names come from readOnlyFields but values are looked up in fields; unlike
				// Insert and Update, no NullDate-to-DBNull substitution is made here.
				oCommand.Parameters.AddWithValue("@" + fieldName, this.fields[fieldName]);
			}

			// Check if connection is null...
			if (null == connection)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			// Open connection (if it's closed)...
			if (System.Data.ConnectionState.Closed == connection.State)
			{
				connection.Open();
			}

			// Set SQL transaction object if transaction is currently active...
			if (DatabaseContext.DBTransaction != null)
			{
				oCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// Execute query...
			oCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream == true)
			{
				// As in Update, streaming replaces execution, so a missing row raises no error in
				// this mode.
				Defaults.AddCommandToStream(oCommand);
			}
			else
			{
				// If the execute statement affected no rows, throw an error.
				if (oCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>Static method to delete a <see cref="AgingTerm">AgingTerm</see> record based on a Primary Key.</summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int iTermID)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _etblTerms");
			// Create SqlConnection object.
			SqlConnection connection = dbConn;
			SqlCommand oCommand = new SqlCommand("", connection);
			// The static form needs no loaded object; the id is bound as a parameter, and a zero
			// or unknown id reaches the database and ends in the no-rows exception below unless
			// output is going to the stream.
			oCommand.CommandText = @"delete from [_etblTerms] 
				where iTermID = @iTermID ";
			oCommand.Parameters.AddWithValue("@iTermID", iTermID);

			// Check if connection is null...
			if (null == connection)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			// Open connection (if it's closed)...
			if (System.Data.ConnectionState.Closed == connection.State)
			{
				connection.Open();
			}

			// Set SQL transaction object if transaction is currently active...
			if (DatabaseContext.DBTransaction != null)
			{
				oCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// Execute query...
			oCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream == true)
			{
				Defaults.AddCommandToStream(oCommand);
			}
			else
			{
				// If the execute statement affected no rows, throw an error.
				if (oCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		#region Properties
		/// <summary>
		/// The key lives in readOnlyFields, the set the instance Delete builds its where clause
		/// from; the setter writes there directly.
		/// </summary>
		public int iTermID
		{
			get { return (int)this.readOnlyFields[DBAgingTerm.ITERMID]; }
			set { this.readOnlyFields[DBAgingTerm.ITERMID] = value; }
		}
		public int iModule
		{
			get { return (int)this.fields[DBAgingTerm.IMODULE]; }
			set { this.fields[DBAgingTerm.IMODULE] = value; }
		}
		/// <summary>
		/// Text setters share one rule: null is stored as an empty string and a value longer than
		/// the column size throws instead of being truncated; e.g. a 21-character code fails here
		/// while a 20-character one is kept.
		/// </summary>
		public string cCode
		{
			get { return (string)this.fields[DBAgingTerm.CCODE]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCode' in table '_etblTerms' accepts a maximum character length of 20.");
				}
				this.fields[DBAgingTerm.CCODE] = value; 
			}
		}
		/// <summary>
		/// Same rule with a 100-character limit.
		/// </summary>
		public string cDescription
		{
			get { return (string)this.fields[DBAgingTerm.CDESCRIPTION]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CDESCRIPTION] = value; 
			}
		}
		public int iTermDescOption
		{
			get { return (int)this.fields[DBAgingTerm.ITERMDESCOPTION]; }
			set { this.fields[DBAgingTerm.ITERMDESCOPTION] = value; }
		}
		/// <summary>
		/// Each of the seven term descriptions accepts up to 50 characters under the same null and
		/// length rule.
		/// </summary>
		public string cTermDesc1
		{
			get { return (string)this.fields[DBAgingTerm.CTERMDESC1]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc1' in table '_etblTerms' accepts a maximum character length of 50.");
				}
				this.fields[DBAgingTerm.CTERMDESC1] = value; 
			}
		}
		public string cTermDesc2
		{
			get { return (string)this.fields[DBAgingTerm.CTERMDESC2]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc2' in table '_etblTerms' accepts a maximum character length of 50.");
				}
				this.fields[DBAgingTerm.CTERMDESC2] = value; 
			}
		}
		public string cTermDesc3
		{
			get { return (string)this.fields[DBAgingTerm.CTERMDESC3]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc3' in table '_etblTerms' accepts a maximum character length of 50.");
				}
				this.fields[DBAgingTerm.CTERMDESC3] = value; 
			}
		}
		public string cTermDesc4
		{
			get { return (string)this.fields[DBAgingTerm.CTERMDESC4]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc4' in table '_etblTerms' accepts a maximum character length of 50.");
				}
				this.fields[DBAgingTerm.CTERMDESC4] = value; 
			}
		}
		public string cTermDesc5
		{
			get { return (string)this.fields[DBAgingTerm.CTERMDESC5]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc5' in table '_etblTerms' accepts a maximum character length of 50.");
				}
				this.fields[DBAgingTerm.CTERMDESC5] = value; 
			}
		}
		public string cTermDesc6
		{
			get { return (string)this.fields[DBAgingTerm.CTERMDESC6]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc6' in table '_etblTerms' accepts a maximum character length of 50.");
				}
				this.fields[DBAgingTerm.CTERMDESC6] = value; 
			}
		}
		public string cTermDesc7
		{
			get { return (string)this.fields[DBAgingTerm.CTERMDESC7]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 50)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTermDesc7' in table '_etblTerms' accepts a maximum character length of 50.");
				}
				this.fields[DBAgingTerm.CTERMDESC7] = value; 
			}
		}
		public int iAgeTypeOption
		{
			get { return (int)this.fields[DBAgingTerm.IAGETYPEOPTION]; }
			set { this.fields[DBAgingTerm.IAGETYPEOPTION] = value; }
		}
		public int iIntervalOption
		{
			get { return (int)this.fields[DBAgingTerm.IINTERVALOPTION]; }
			set { this.fields[DBAgingTerm.IINTERVALOPTION] = value; }
		}
		public int iInterval1Days
		{
			get { return (int)this.fields[DBAgingTerm.IINTERVAL1DAYS]; }
			set { this.fields[DBAgingTerm.IINTERVAL1DAYS] = value; }
		}
		public int iInterval2Days
		{
			get { return (int)this.fields[DBAgingTerm.IINTERVAL2DAYS]; }
			set { this.fields[DBAgingTerm.IINTERVAL2DAYS] = value; }
		}
		public int iInterval3Days
		{
			get { return (int)this.fields[DBAgingTerm.IINTERVAL3DAYS]; }
			set { this.fields[DBAgingTerm.IINTERVAL3DAYS] = value; }
		}
		public int iInterval4Days
		{
			get { return (int)this.fields[DBAgingTerm.IINTERVAL4DAYS]; }
			set { this.fields[DBAgingTerm.IINTERVAL4DAYS] = value; }
		}
		public int iInterval5Days
		{
			get { return (int)this.fields[DBAgingTerm.IINTERVAL5DAYS]; }
			set { this.fields[DBAgingTerm.IINTERVAL5DAYS] = value; }
		}
		public int iInterval6Days
		{
			get { return (int)this.fields[DBAgingTerm.IINTERVAL6DAYS]; }
			set { this.fields[DBAgingTerm.IINTERVAL6DAYS] = value; }
		}
		public int iInterval7Days
		{
			get { return (int)this.fields[DBAgingTerm.IINTERVAL7DAYS]; }
			set { this.fields[DBAgingTerm.IINTERVAL7DAYS] = value; }
		}
		public DateTime dStateCloseDate1
		{
			get
			{
				// A DBNull in the field is reported as Defaults.NullDate, and setting NullDate is
				// sent back to the database as DBNull by Insert and Update, so NullDate stands for
				// an empty date in both directions.
				if (this.fields[DBAgingTerm.DSTATECLOSEDATE1] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DBAgingTerm.DSTATECLOSEDATE1];
			}
			set { this.fields[DBAgingTerm.DSTATECLOSEDATE1] = value; }
		}
		public DateTime dStateCloseDate2
		{
			get
			{
				if (this.fields[DBAgingTerm.DSTATECLOSEDATE2] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DBAgingTerm.DSTATECLOSEDATE2];
			}
			set { this.fields[DBAgingTerm.DSTATECLOSEDATE2] = value; }
		}
		public DateTime dStateCloseDate3
		{
			get
			{
				if (this.fields[DBAgingTerm.DSTATECLOSEDATE3] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DBAgingTerm.DSTATECLOSEDATE3];
			}
			set { this.fields[DBAgingTerm.DSTATECLOSEDATE3] = value; }
		}
		public DateTime dStateCloseDate4
		{
			get
			{
				if (this.fields[DBAgingTerm.DSTATECLOSEDATE4] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DBAgingTerm.DSTATECLOSEDATE4];
			}
			set { this.fields[DBAgingTerm.DSTATECLOSEDATE4] = value; }
		}
		public DateTime dStateCloseDate5
		{
			get
			{
				if (this.fields[DBAgingTerm.DSTATECLOSEDATE5] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DBAgingTerm.DSTATECLOSEDATE5];
			}
			set { this.fields[DBAgingTerm.DSTATECLOSEDATE5] = value; }
		}
		public DateTime dStateCloseDate6
		{
			get
			{
				if (this.fields[DBAgingTerm.DSTATECLOSEDATE6] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DBAgingTerm.DSTATECLOSEDATE6];
			}
			set { this.fields[DBAgingTerm.DSTATECLOSEDATE6] = value; }
		}
		public DateTime dStateCloseDate7
		{
			get
			{
				if (this.fields[DBAgingTerm.DSTATECLOSEDATE7] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DBAgingTerm.DSTATECLOSEDATE7];
			}
			set { this.fields[DBAgingTerm.DSTATECLOSEDATE7] = value; }
		}
		public bool bAutoSetToPeriod
		{
			// Unboxed directly, so the field has to hold a bool; the constructor declares it
			// false.
			get { return (bool)this.fields[DBAgingTerm.BAUTOSETTOPERIOD]; }
			set { this.fields[DBAgingTerm.BAUTOSETTOPERIOD] = value; }
		}
		/// <summary>
		/// Each of the fourteen age message columns accepts up to 100 characters under the same
		/// null and length rule.
		/// </summary>
		public string cAge1Message1
		{
			get { return (string)this.fields[DBAgingTerm.CAGE1MESSAGE1]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge1Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE1MESSAGE1] = value; 
			}
		}
		public string cAge1Message2
		{
			get { return (string)this.fields[DBAgingTerm.CAGE1MESSAGE2]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge1Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE1MESSAGE2] = value; 
			}
		}
		public string cAge2Message1
		{
			get { return (string)this.fields[DBAgingTerm.CAGE2MESSAGE1]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge2Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE2MESSAGE1] = value; 
			}
		}
		public string cAge2Message2
		{
			get { return (string)this.fields[DBAgingTerm.CAGE2MESSAGE2]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge2Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE2MESSAGE2] = value; 
			}
		}
		public string cAge3Message1
		{
			get { return (string)this.fields[DBAgingTerm.CAGE3MESSAGE1]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge3Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE3MESSAGE1] = value; 
			}
		}
		public string cAge3Message2
		{
			get { return (string)this.fields[DBAgingTerm.CAGE3MESSAGE2]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge3Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE3MESSAGE2] = value; 
			}
		}
		public string cAge4Message1
		{
			get { return (string)this.fields[DBAgingTerm.CAGE4MESSAGE1]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge4Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE4MESSAGE1] = value; 
			}
		}
		public string cAge4Message2
		{
			get { return (string)this.fields[DBAgingTerm.CAGE4MESSAGE2]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge4Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE4MESSAGE2] = value; 
			}
		}
		public string cAge5Message1
		{
			get { return (string)this.fields[DBAgingTerm.CAGE5MESSAGE1]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge5Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE5MESSAGE1] = value; 
			}
		}
		public string cAge5Message2
		{
			get { return (string)this.fields[DBAgingTerm.CAGE5MESSAGE2]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge5Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE5MESSAGE2] = value; 
			}
		}
		public string cAge6Message1
		{
			get { return (string)this.fields[DBAgingTerm.CAGE6MESSAGE1]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge6Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE6MESSAGE1] = value; 
			}
		}
		public string cAge6Message2
		{
			get { return (string)this.fields[DBAgingTerm.CAGE6MESSAGE2]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge6Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE6MESSAGE2] = value; 
			}
		}
		public string cAge7Message1
		{
			get { return (string)this.fields[DBAgingTerm.CAGE7MESSAGE1]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge7Message1' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE7MESSAGE1] = value; 
			}
		}
		public string cAge7Message2
		{
			get { return (string)this.fields[DBAgingTerm.CAGE7MESSAGE2]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 100)
				{
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAge7Message2' in table '_etblTerms' accepts a maximum character length of 100.");
				}
				this.fields[DBAgingTerm.CAGE7MESSAGE2] = value; 
			}
		}
		/// <summary>
		/// Unlike the audit columns after it, the branch id has a setter; its column name is the
		/// branchIDFieldName the constructor hands to the base class.
		/// </summary>
		public int _etblTerms_iBranchID
		{
			get { return (int)this.fields[DBAgingTerm._ETBLTERMS_IBRANCHID]; }
			set { this.fields[DBAgingTerm._ETBLTERMS_IBRANCHID] = value; }
		}
		/// <summary>
		/// The audit columns below have getters only, so they can be read after Get but not
		/// assigned through these properties; dates map DBNull to Defaults.NullDate as above.
		/// </summary>
		public DateTime _etblTerms_dCreatedDate
		{
			get
			{
				if (this.fields[DBAgingTerm._ETBLTERMS_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DBAgingTerm._ETBLTERMS_DCREATEDDATE];
			}
		}
		public DateTime _etblTerms_dModifiedDate
		{
			get
			{
				if (this.fields[DBAgingTerm._ETBLTERMS_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)this.fields[DBAgingTerm._ETBLTERMS_DMODIFIEDDATE];
			}
		}
		public int _etblTerms_iCreatedBranchID
		{
			get { return (int)this.fields[DBAgingTerm._ETBLTERMS_ICREATEDBRANCHID]; }
		}
		public int _etblTerms_iModifiedBranchID
		{
			get { return (int)this.fields[DBAgingTerm._ETBLTERMS_IMODIFIEDBRANCHID]; }
		}
		public int _etblTerms_iCreatedAgentID
		{
			get { return (int)this.fields[DBAgingTerm._ETBLTERMS_ICREATEDAGENTID]; }
		}
		/// <summary>
		/// Read from fields with a plain int unboxing, as the other integer getters do.
		/// </summary>
		public int _etblTerms_iModifiedAgentID
		{
			get { return (int)this.fields[DBAgingTerm._ETBLTERMS_IMODIFIEDAGENTID]; }
		}
		#endregion

		/// <summary>
		/// Clone this instance.
		/// </summary>
		/// <returns>A <see cref="DBAgingTerm"/> which is a fresh non-dirty clone of this instance.</returns>
		public override object Clone()
		{
			// MemberwiseClone copies references, so the clone would otherwise share fieldManager
			// with this instance; replacing it with a cloned manager gives the clone its own.
			DBAgingTerm clone = this.MemberwiseClone() as DBAgingTerm;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// mapFieldManager runs on the clone after its manager is replaced, so it works from
			// the copy rather than from this instance's manager.
			clone.mapFieldManager();
			return clone;
		}
	}
}
