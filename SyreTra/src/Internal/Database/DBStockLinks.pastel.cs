/*
 * Maps one row of _rtblStockLinks to an object whose column values live in base-class field
 * collections keyed by the name constants, and builds the ADO.NET SQL that reads, lists, inserts,
 * updates and deletes those rows. The constructor declares every field with a default value. Get
 * or GetRecord then fills the fields from the first matching row, while Insert, Update and Delete
 * build their commands from the writable, modified and read-only field sets. Every database method
 * uses the shared connection and default timeout and joins DatabaseContext.DBTransaction when one
 * is set. Update and both Delete methods hand the command to Defaults.AddCommandToStream instead
 * of running it when Defaults.OutputSqlToStream is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Wraps a row in the _rtblStockLinks table.
	/// </summary>
	internal class DBStockLinks : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Insert and Update write each field name straight into the SQL as both column name and
		/// parameter name, so every constant here must match its column in the table exactly.
		/// </summary>
		public const string TABLENAME = "_rtblStockLinks";
		public const string IDSTOCKLINKS = "idStockLinks";
		public const string ISTOCKID = "iStockID";
		public const string IDCLINK = "iDCLink";
		public const string BITEMACTIVE = "bItemActive";
		public const string CPRODUCTREFERENCE = "cProductReference";
		public const string CMODULE = "cModule";
		public const string CSUPINVCODE = "cSupInvCode";
		public const string IWHSEID = "iWhseID";
		public const string BDEFAULTSUPPLIER = "bDefaultSupplier";
		public const string BDCONHOLD = "bDCOnHold";
		public const string DTIMESTAMP = "dTimeStamp";
		public const string FLASTGRVCOST = "fLastGRVCost";
		public const string DLASTGRVCOSTDATE = "dLastGRVCostDate";
		public const string FMANUALCOST = "fManualCost";
		public const string _RTBLSTOCKLINKS_FLEADDAYS = "_rtblStockLinks_fLeadDays";
		public const string FMINORDERQUANTITY = "fMinOrderQuantity";
		public const string _RTBLSTOCKLINKS_IBRANCHID = "_rtblStockLinks_iBranchID";
		public const string _RTBLSTOCKLINKS_DCREATEDDATE = "_rtblStockLinks_dCreatedDate";
		public const string _RTBLSTOCKLINKS_DMODIFIEDDATE = "_rtblStockLinks_dModifiedDate";
		public const string _RTBLSTOCKLINKS_ICREATEDBRANCHID = "_rtblStockLinks_iCreatedBranchID";
		public const string _RTBLSTOCKLINKS_IMODIFIEDBRANCHID = "_rtblStockLinks_iModifiedBranchID";
		public const string _RTBLSTOCKLINKS_ICREATEDAGENTID = "_rtblStockLinks_iCreatedAgentID";
		public const string _RTBLSTOCKLINKS_IMODIFIEDAGENTID = "_rtblStockLinks_iModifiedAgentID";
		public const string ITAXTYPEID = "iTaxTypeID";

		#region Constructors

		/// <summary>
		/// Initialises a new instance of StockLinks.
		/// <para>Identities and flags are set to their default values.</para>
		/// </summary>
		public DBStockLinks()
		{
			// Writes only when the trace switch is at verbose level; it has no effect on the
			// record.
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockLinks");
			//initialise field objects and defaults
			fieldManager.Declare(IDSTOCKLINKS, 0);
			fieldManager.Declare(ISTOCKID, 0);
			fieldManager.Declare(IDCLINK, 0);
			fieldManager.Declare(BITEMACTIVE, false);
			fieldManager.Declare(CPRODUCTREFERENCE, string.Empty);
			fieldManager.Declare(CMODULE, string.Empty);
			fieldManager.Declare(CSUPINVCODE, string.Empty);
			fieldManager.Declare(IWHSEID, 0);
			fieldManager.Declare(BDEFAULTSUPPLIER, false);
			fieldManager.Declare(BDCONHOLD, false);
			// Dates default to Defaults.NullDate rather than DBNull. Insert and Update turn that
			// value back into DBNull, so an unset date is stored as SQL NULL.
			fieldManager.Declare(DTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(FLASTGRVCOST, 0.0);
			fieldManager.Declare(DLASTGRVCOSTDATE, Defaults.NullDate);
			fieldManager.Declare(FMANUALCOST, 0.0);
			fieldManager.Declare(_RTBLSTOCKLINKS_FLEADDAYS, 0.0);
			fieldManager.Declare(FMINORDERQUANTITY, 0.0);
			fieldManager.Declare(_RTBLSTOCKLINKS_IBRANCHID, 0);
			fieldManager.Declare(_RTBLSTOCKLINKS_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLSTOCKLINKS_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RTBLSTOCKLINKS_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RTBLSTOCKLINKS_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RTBLSTOCKLINKS_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RTBLSTOCKLINKS_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(ITAXTYPEID, 0);

			//initialise readonly fields
			fieldManager.Declare(IDSTOCKLINKS, 0, true);
			// The table and branch column names come from this class's constants. The key was
			// declared a second time just above with a third argument of true, and both Delete()
			// and the idStockLinks property read it from readOnlyFields, so that declaration must
			// stay.
			tableName = TABLENAME;
			branchIDFieldName = _RTBLSTOCKLINKS_IBRANCHID;
		}

		/// <summary>
		/// Gets a new instance of StockLinks.
		/// </summary>
		/// <param name="idStockLinks">identity</param>
		public static DBStockLinks GetRecord(int idStockLinks)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StockLinks from PK");
			// A zero key is rejected before any query is run. Any other key that matches no row
			// makes Get throw instead.
			if (idStockLinks == 0)
				throw new EvolutionDatabaseException("Cannot instantiate StockLinks with idStockLinks == 0");
			DBStockLinks sl = new DBStockLinks();
			sl.Get(idStockLinks);
			return sl;
		}

		#endregion Constructors

		#region Database Activity

		/// <summary>
		/// Gets a StockLinks record from the database, by primary key.
		/// </summary>
		/// <param name="idStockLinks">Primary Key</param>
		public override void Get(int idStockLinks)
		{
			string sCriteria = null;
			// Builds a criteria fragment from the key. For example, 42 gives "idStockLinks = 42"
			// padded with whitespace, which Get(string) appends after "where".
			sCriteria = string.Format(@"
				idStockLinks = {0} 
			", idStockLinks);
			Get(sCriteria);
		}


		/// <summary>
		/// Gets a StockLinks record from the database.
		/// </summary>
		/// <param name="criteria">Criteria used to select the record.</param>
		/// <remarks>If more than one record matches the criteria, only the first is returned</remarks>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _rtblStockLinks");
			SqlConnection conn = dbConn;
			// The text ends at "where ", so it is only a valid query once the criteria passed in
			// are appended below.
			SqlCommand sqlCommand = new SqlCommand("select top 1 * from [_rtblStockLinks] where ", conn);
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Null or empty criteria throw at this point, before the connection is checked or
			// opened.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _rtblStockLinks record without criteria");
			sqlCommand.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblStockLinks) cannot be retrieved: database connection has not been initialised.");
			// The connection is opened only if it is closed, and it is not closed again here, so
			// later calls can reuse it.
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// Enlisting in the shared transaction lets this read see rows written earlier in that
			// same transaction.
			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			// SingleRow combined with "top 1" means that when several rows match, only the first
			// one the server returns is loaded.
			SqlDataReader sqlReader = sqlCommand.ExecuteReader(CommandBehavior.SingleRow);
			if (!sqlReader.HasRows)
			{
				// The reader is closed before the not-found exception is thrown, so the shared
				// connection is not left with an open reader.
				sqlReader.Close();
				//no records found
				throw new EvolutionDatabaseException("StockLinks record with '{0}' was not found.", criteria.Trim());
			}

			// The finally block closes the reader even if readFields throws partway through
			// loading the row.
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
		/// Gets the ID for a record based on the provided criteria
		/// </summary>
		/// <param name="criteria">Filters to provide to the search.</param>
		/// <returns>The ID for the matching record.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Passes empty joins and an empty order, so the query is just the criteria applied to
			// the table.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Gets the ID for a record based on the provided criteria
		/// </summary>
		/// <param name="filters">Filters to provide to the search.</param>
		/// <param name="joins">list of joins to tables required by the filters.</param>
		/// <param name="order">list of columns to order the result by.</param>
		/// <returns>The ID for the matching record.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _rtblStockLinks");

			SqlConnection conn = dbConn;
			// The table is aliased "core" so that joins and filters can name its columns. For
			// example, joins "" with filters "core.iStockID = 5" and order "" gives "select top 1
			// idStockLinks from [_rtblStockLinks] core  where core.iStockID = 5". Filters and
			// order must not be null, because their Length is read.
			SqlCommand sqlCommand = new SqlCommand(
				"select top 1 idStockLinks from [_rtblStockLinks] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty)
			, conn);
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object result = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;
			result = sqlCommand.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, and that case is reported as -1
			// instead of an exception.
			if (result == null)
			{
				//no records found
				return -1;
			}
			else
			{
				// A direct unboxing cast, so the key column must come back as an int.
				return (int)result;
			}
		}

		/// <summary>
		/// List records from the _rtblStockLinks table.
		/// </summary>
		/// <param name="filters">Filters to provide to the search.</param>
		/// <param name="joins">Joins to provide access to tables referenced by the filter conditions.</param>
		/// <returns>Records matching the provided criteria.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// List records from the _rtblStockLinks table.
		/// </summary>
		/// <param name="filters">Filters to provide to the search.</param>
		/// <param name="joins">Joins to provide access to tables referenced by the filter conditions.</param>
		/// <param name="order">columns used for sorting the matching records.</param>
		/// <returns>Records matching the provided criteria.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _rtblStockLinks");

			SqlConnection conn = dbConn;
			// The query has the same shape as GetID's, with "core" as the alias, but returns every
			// column of every matching row.
			SqlCommand sqlCommand = new SqlCommand(
				"select * from [_rtblStockLinks] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty)
			, conn);
			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter sqlAdapter = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			sqlAdapter.SelectCommand = sqlCommand;
			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			// Fill opens a closed connection itself and closes it again afterwards. That is why
			// this method has no explicit open.
			sqlAdapter.Fill(dataTable);
			return dataTable;
		}

		/// <summary>
		/// Inserts a new record into the _rtblStockLinks table.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _rtblStockLinks");

			SqlConnection conn = dbConn;
			SqlCommand sqlCommand = new SqlCommand("", conn);
			System.Text.StringBuilder cmdText = new System.Text.StringBuilder();

			// Builds the column list from the writable fields. Only the first entry gets a leading
			// space instead of a comma, so a field list a, b becomes "\t a\n\t,b\n".
			cmdText.Append("insert into [_rtblStockLinks] (\n");
			bool first = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
					cmdText.Append("\t ");
				else
					cmdText.Append("\t,");
				cmdText.Append(field + "\n");
				first = false;
			}
			cmdText.Append(")\nvalues (\n");

			first = true;
			// Walks the same collection in the same order, so each @parameter lines up with its
			// column in the list above.
			foreach (string field in writableFields.FieldNames)
			{
				if (first)
					cmdText.Append("\t @");
				else
					cmdText.Append("\t,@");
				cmdText.Append(field + "\n");
				first = false;
			}
			// A second statement in the batch returns the identity generated by this insert, which
			// ExecuteScalar reads below.
			cmdText.Append(")\nselect scope_identity() ");

			sqlCommand.CommandText = cmdText.ToString();
			foreach (string field in writableFields.FieldNames)
			{
				// A date equal to Defaults.NullDate is sent as DBNull. Every other value,
				// including other dates, is passed as it is.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					sqlCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					//just include value as normal!
					sqlCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_rtblStockLinks) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a numeric rather than an int, so the result is converted
			// instead of cast. Storing it puts the new key in place for later Update or Delete
			// calls.
			rawFields[IDSTOCKLINKS] = Convert.ToInt32(sqlCommand.ExecuteScalar());
		}


		/// <summary>
		/// Updates an existing record in the _rtblStockLinks table.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _rtblStockLinks");
			//have any fields been altered?
			if (modifiedFields.Count == 0) return;

			//retrieve and perform some pre-processing
			SqlConnection conn = DatabaseContext.DBConnection;
			// Unlike the other methods, this one takes its connection from
			// DatabaseContext.DBConnection rather than dbConn.
			SqlCommand sqlCommand = new SqlCommand("", conn);
			System.Text.StringBuilder cmdText = new System.Text.StringBuilder();

			cmdText.Append("update [_rtblStockLinks] set\n");

			bool first = true;
			// Only the changed fields go into the SET list. For example, if only iWhseID and
			// fManualCost changed, the command becomes "update ... set\n\t iWhseID =
			// @iWhseID\n\t,fManualCost = @fManualCost\nwhere idStockLinks = @idStockLinks".
			foreach (string field in modifiedFields.FieldNames)
			{
				if (first)
					cmdText.Append("\t ");
				else
					cmdText.Append("\t,");
				cmdText.Append(field + " = @" + field + "\n");
				first = false;
			}
			cmdText.Append("where ");
			cmdText.Append("idStockLinks = @idStockLinks\n");

			sqlCommand.CommandText = cmdText.ToString();
			foreach (string field in modifiedFields.FieldNames)
			{
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
					sqlCommand.Parameters.AddWithValue("@" + field, DBNull.Value);
				else
					//just include value as normal!
					sqlCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}
			// The row is located by the key value currently held in fields.
			sqlCommand.Parameters.AddWithValue("@idStockLinks", fields[IDSTOCKLINKS]);

			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// In stream mode the command is only recorded, so no row-count check takes place. The
			// connection is still opened above in that mode.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else
			{
				// Zero rows affected means no row had this key, and that is raised as an error
				// rather than ignored.
				if (sqlCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}


		/// <summary>
		/// Deletes the record from _rtblStockLinks table.
		/// </summary>
		/// <remarks>Caller must check there are no table dependencies before delete is called.</remarks>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblStockLinks");

			SqlConnection conn = dbConn;
			SqlCommand sqlCommand = new SqlCommand("", conn);
			System.Text.StringBuilder cmdText = new System.Text.StringBuilder();

			cmdText.Append("delete from [_rtblStockLinks] where ");
			bool first = true;
			// The WHERE clause is built from the read-only fields joined with "and". With only the
			// key declared read-only, it becomes "idStockLinks = @idStockLinks".
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (!first)
					cmdText.Append("\n\t and ");
				cmdText.Append(field + " = @" + field + "\n");
				first = false;
			}
			sqlCommand.CommandText = cmdText.ToString();

			//set the parameters using the values from the readonly fields.
			foreach (string field in readOnlyFields.FieldNames)
			{
				// Parameter values are taken from fields, under the same names that the WHERE
				// clause uses.
				sqlCommand.Parameters.AddWithValue("@" + field, fields[field]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, stream mode records the command without running it, and running it for
			// real throws if no row was removed.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else
			{
				if (sqlCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}


		/// <summary>
		/// Deletes the record from _rtblStockLinks table.
		/// </summary>
		/// <remarks>Caller must check there are no table dependencies before delete is called.</remarks>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idStockLinks)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _rtblStockLinks");

			SqlConnection conn = dbConn;
			SqlCommand sqlCommand = new SqlCommand("", conn);
			// The static overload needs no loaded instance. It deletes by the key passed in, as a
			// parameter.
			sqlCommand.CommandText = @"delete from [_rtblStockLinks] 
				where idStockLinks = @idStockLinks ";
			sqlCommand.Parameters.AddWithValue("@idStockLinks", idStockLinks);
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				sqlCommand.Transaction = DatabaseContext.DBTransaction;

			sqlCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(sqlCommand);
			else
			{
				if (sqlCommand.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}


		#endregion Database Activity
		#region Properties

		#region Read Only

		/// <summary>
		/// The key is read from readOnlyFields, unlike the other properties, which read fields.
		/// </summary>
		public int idStockLinks { get { return (int)readOnlyFields[IDSTOCKLINKS]; } set { readOnlyFields[IDSTOCKLINKS] = value; } }

		#endregion Read Only

		#region Writable

		public int iStockID { get { return (int)fields[ISTOCKID]; } set { fields[ISTOCKID] = value; } }

		public int iDCLink { get { return (int)fields[IDCLINK]; } set { fields[IDCLINK] = value; } }

		public bool bItemActive { get { return (bool)fields[BITEMACTIVE]; } set { fields[BITEMACTIVE] = value; } }

		public string cProductReference
		{
			get { return (string)fields[CPRODUCTREFERENCE]; }
			set
			{
				// Null is stored as an empty string. Anything longer than 30 characters throws
				// before it reaches the field, so 30 characters are accepted and 31 are not. The
				// two string properties below follow the same rule with limits of 2 and 20.
				if (value == null) { fields[CPRODUCTREFERENCE] = string.Empty; return; }
				else if (value.Length > 30)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cProductReference' in table '_rtblStockLinks' accepts a maximum character length of 30.");
				fields[CPRODUCTREFERENCE] = value;
			}
		}

		public string cModule
		{
			get { return (string)fields[CMODULE]; }
			set
			{
				if (value == null) { fields[CMODULE] = string.Empty; return; }
				else if (value.Length > 2)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cModule' in table '_rtblStockLinks' accepts a maximum character length of 2.");
				fields[CMODULE] = value;
			}
		}

		public string cSupInvCode
		{
			get { return (string)fields[CSUPINVCODE]; }
			set
			{
				if (value == null) { fields[CSUPINVCODE] = string.Empty; return; }
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSupInvCode' in table '_rtblStockLinks' accepts a maximum character length of 20.");
				fields[CSUPINVCODE] = value;
			}
		}

		public int iWhseID { get { return (int)fields[IWHSEID]; } set { fields[IWHSEID] = value; } }

		public bool bDefaultSupplier { get { return (bool)fields[BDEFAULTSUPPLIER]; } set { fields[BDEFAULTSUPPLIER] = value; } }

		public bool bDCOnHold { get { return (bool)fields[BDCONHOLD]; } set { fields[BDCONHOLD] = value; } }

		public DateTime dTimeStamp
		{
			// A database NULL read into this field comes back as Defaults.NullDate, matching the
			// value that Insert and Update write out as NULL.
			get { if (fields[DTIMESTAMP] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DTIMESTAMP]; }
			set { fields[DTIMESTAMP] = value; }
		}

		public double fLastGRVCost { get { return (double)fields[FLASTGRVCOST]; } set { fields[FLASTGRVCOST] = value; } }

		public DateTime dLastGRVCostDate
		{
			get { if (fields[DLASTGRVCOSTDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[DLASTGRVCOSTDATE]; }
			set { fields[DLASTGRVCOSTDATE] = value; }
		}

		public double fManualCost { get { return (double)fields[FMANUALCOST]; } set { fields[FMANUALCOST] = value; } }

		public double _rtblStockLinks_fLeadDays { get { return (double)fields[_RTBLSTOCKLINKS_FLEADDAYS]; } set { fields[_RTBLSTOCKLINKS_FLEADDAYS] = value; } }

		public double fMinOrderQuantity { get { return (double)fields[FMINORDERQUANTITY]; } set { fields[FMINORDERQUANTITY] = value; } }

		public int _rtblStockLinks_iBranchID { get { return (int)fields[_RTBLSTOCKLINKS_IBRANCHID]; } set { fields[_RTBLSTOCKLINKS_IBRANCHID] = value; } }

		/// <summary>
		/// The created and modified dates have getters only, so this class never sets them
		/// directly. Insert still sends their held values, because they were declared alongside the
		/// writable fields.
		/// </summary>
		public DateTime _rtblStockLinks_dCreatedDate
		{
			get { if (fields[_RTBLSTOCKLINKS_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_RTBLSTOCKLINKS_DCREATEDDATE]; }
		}

		public DateTime _rtblStockLinks_dModifiedDate
		{
			get { if (fields[_RTBLSTOCKLINKS_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate; else return (DateTime)fields[_RTBLSTOCKLINKS_DMODIFIEDDATE]; }
		}

		/// <summary>
		/// This property and the next three are getter-only as well, and return the value loaded
		/// from the row or the zero default.
		/// </summary>
		public int _rtblStockLinks_iCreatedBranchID { get { return (int)fields[_RTBLSTOCKLINKS_ICREATEDBRANCHID]; } }

		public int _rtblStockLinks_iModifiedBranchID { get { return (int)fields[_RTBLSTOCKLINKS_IMODIFIEDBRANCHID]; } }

		public int _rtblStockLinks_iCreatedAgentID { get { return (int)fields[_RTBLSTOCKLINKS_ICREATEDAGENTID]; } }

		public int _rtblStockLinks_iModifiedAgentID { get { return (int)fields[_RTBLSTOCKLINKS_IMODIFIEDAGENTID]; } }

		public int iTaxTypeID { get { return (int)fields[ITAXTYPEID]; } set { fields[ITAXTYPEID] = value; } }
		#endregion Writable
		#endregion Properties

		#region Cloneable

		/// <summary>
		/// Clones the record for caching.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// MemberwiseClone is shallow, so the clone would share this record's field manager. It
			// is given its own copy of the manager first, and only then is mapFieldManager called
			// on the clone.
			DBStockLinks clone = this.MemberwiseClone() as DBStockLinks;
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	}
}
