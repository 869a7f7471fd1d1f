using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using SyreTra.Internal.Database;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Data access layer for <see cref="DBRetailTill"/>.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Because this class uses ADO.NET the code does not directly depend
	/// on the version of SyreTra being used.
	/// The <see cref="Update()"/> method does however depend on the structure of the _retTill
	/// table, so any changes to the database will require this file to be regenerated.
	/// </para>
	/// <para>
	/// Any property that represents a one to many relationship will be prefixed
	/// with a * in the remarks for that property. This property should only be considered
	/// read only. Any modifications to this property will be ignored when
	/// serialising to the database.
	/// </para>	
	/// </remarks>
	internal class DBRetailTill : RecordWrapperBase, ICacheable
	{
		public const string TABLENAME = "_retTill";
		// Field declarations
		public const string IDTILL = "idTill";
		public const string CTILLCODE = "cTillCode";
		public const string BACTIVE = "bActive";
		public const string ICURRENTAGENTID = "iCurrentAgentID";
		public const string BAUTONUMPREPENDBRANCH = "bAutoNumPrependBranch";
		public const string IAUTONUMINVNEXT = "iAutoNumInvNext";
		public const string IAUTONUMINVPAD = "iAutoNumInvPad";
		public const string CAUTONUMINVPREFIX = "cAutoNumInvPrefix";
		public const string IAUTONUMORDNEXT = "iAutoNumOrdNext";
		public const string IAUTONUMORDPAD = "iAutoNumOrdPad";
		public const string CAUTONUMORDPREFIX = "cAutoNumOrdPrefix";
		public const string IAUTONUMCRNNEXT = "iAutoNumCrnNext";
		public const string IAUTONUMCRNPAD = "iAutoNumCrnPad";
		public const string CAUTONUMCRNPREFIX = "cAutoNumCrnPrefix";
		public const string IAUTONUMQUONEXT = "iAutoNumQuoNext";
		public const string IAUTONUMQUOPAD = "iAutoNumQuoPad";
		public const string CAUTONUMQUOPREFIX = "cAutoNumQuoPrefix";
		public const string IWAREHOUSEID = "iWarehouseID";
		public const string IAUTONUMCASHUPNEXT = "iAutoNumCashUpNext";
		public const string IAUTONUMCASHUPPAD = "iAutoNumCashUpPad";
		public const string CAUTONUMCASHUPPREFIX = "cAutoNumCashUpPrefix";
		public const string IAUTONUMPETTYCASHNEXT = "iAutoNumPettyCashNext";
		public const string IAUTONUMPETTYCASHPAD = "iAutoNumPettyCashPad";
		public const string CAUTONUMPETTYCASHPREFIX = "cAutoNumPettyCashPrefix";
		public const string IAUTONUMCASHPICKUPNEXT = "iAutoNumCashPickupNext";
		public const string IAUTONUMCASHPICKUPPAD = "iAutoNumCashPickupPad";
		public const string CAUTONUMCASHPICKUPPREFIX = "cAutoNumCashPickupPrefix";
		public const string IAUTONUMRECEIPTNEXT = "iAutoNumReceiptNext";
		public const string IAUTONUMRECEIPTPAD = "iAutoNumReceiptPad";
		public const string CAUTONUMRECEIPTPREFIX = "cAutoNumReceiptPrefix";
		public const string IAUTONUMREFUNDNEXT = "iAutoNumRefundNext";
		public const string IAUTONUMREFUNDPAD = "iAutoNumRefundPad";
		public const string CAUTONUMREFUNDPREFIX = "cAutoNumRefundPrefix";
		public const string IAUTONUMLAYBYRECEIPTNEXT = "iAutoNumLayByReceiptNext";
		public const string IAUTONUMLAYBYRECEIPTPAD = "iAutoNumLayByReceiptPad";
		public const string CAUTONUMLAYBYRECEIPTPREFIX = "cAutoNumLayByReceiptPrefix";
		public const string IAUTONUMLAYBYREFUNDNEXT = "iAutoNumLayByRefundNext";
		public const string IAUTONUMLAYBYREFUNDPAD = "iAutoNumLayByRefundPad";
		public const string CAUTONUMLAYBYREFUNDPREFIX = "cAutoNumLayByRefundPrefix";
		public const string IAUTONUMDELIVNOTENEXT = "iAutoNumDelivNoteNext";
		public const string IAUTONUMDELIVNOTEPAD = "iAutoNumDelivNotePad";
		public const string CAUTONUMDELIVNOTEPREFIX = "cAutoNumDelivNotePrefix";
		public const string IAUTONUMLAYBYNEXT = "iAutoNumLayByNext";
		public const string IAUTONUMLAYBYPAD = "iAutoNumLayByPad";
		public const string CAUTONUMLAYBYPREFIX = "cAutoNumLayByPrefix";
		public const string IAUTONUMKEEPASIDENEXT = "iAutoNumKeepAsideNext";
		public const string IAUTONUMKEEPASIDEPAD = "iAutoNumKeepAsidePad";
		/// <summary>
		/// The constant and its column name start with "i", but the field is declared and used as a
		/// string prefix with the same 20-character limit as the other prefixes.
		/// </summary>
		public const string IAUTONUMKEEPASIDEPREFIX = "iAutoNumKeepAsidePrefix";
		public const string IDOCKETINPUTMODE = "iDocketInputMode";
		public const string IAUTONUMCASHDRAWERHANDOVERNEXT = "iAutoNumCashDrawerHandoverNext";
		public const string IAUTONUMCASHDRAWERHANDOVERPAD = "iAutoNumCashDrawerHandoverPad";
		public const string CAUTONUMCASHDRAWERHANDOVERPREFIX = "cAutoNumCashDrawerHandoverPrefix";
		public const string BUSEONSCREENKEYBOARD = "bUseOnScreenKeyboard";
		public const string IDPOSMENUSETUP = "idPOSMenuSetup";
		public const string IAUTONUMGIVNEXT = "iAutoNumGIVNext";
		public const string IAUTONUMGIVPAD = "iAutoNumGIVPad";
		public const string CAUTONUMGIVPREFIX = "cAutoNumGIVPrefix";
		public const string IAUTONUMCGRNEXT = "iAutoNumCGRNext";
		public const string IAUTONUMCGRPAD = "iAutoNumCGRPad";
		public const string CAUTONUMCGRPREFIX = "cAutoNumCGRPrefix";
		public const string IAUTONUMATTRQTYADJUSTMENTNEXT = "iAutoNumAttrQtyAdjustmentNext";
		public const string IAUTONUMATTRQTYADJUSTMENTPAD = "iAutoNumAttrQtyAdjustmentPad";
		public const string CAUTONUMATTRQTYADJUSTMENTPREFIX = "cAutoNumAttrQtyAdjustmentPrefix";
		public const string _RETTILL_IBRANCHID = "_retTill_iBranchID";
		public const string _RETTILL_DCREATEDDATE = "_retTill_dCreatedDate";
		public const string _RETTILL_DMODIFIEDDATE = "_retTill_dModifiedDate";
		public const string _RETTILL_ICREATEDBRANCHID = "_retTill_iCreatedBranchID";
		public const string _RETTILL_IMODIFIEDBRANCHID = "_retTill_iModifiedBranchID";
		public const string _RETTILL_ICREATEDAGENTID = "_retTill_iCreatedAgentID";
		public const string _RETTILL_IMODIFIEDAGENTID = "_retTill_iModifiedAgentID";
		public const string ITILLLOGINSCREEN = "iTillLoginScreen";
		public const string BAUTOLOGOUT = "bAutoLogout";

		/// <summary>
		/// Instantiate a new RetailTill object.
		/// </summary>
		/// <remarks>
		/// This version of the constructor set all values to their default.
		/// </remarks>
		public DBRetailTill()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailTill");

			// Every column is declared with a default so that property getters can cast without a
			// null check on a new record. Strings start empty, numbers at zero and flags false.
			fieldManager.Declare(IDTILL, 0);
			fieldManager.Declare(CTILLCODE, string.Empty);
			fieldManager.Declare(BACTIVE, false);
			fieldManager.Declare(ICURRENTAGENTID, 0);
			fieldManager.Declare(BAUTONUMPREPENDBRANCH, false);
			fieldManager.Declare(IAUTONUMINVNEXT, 0);
			fieldManager.Declare(IAUTONUMINVPAD, 0);
			fieldManager.Declare(CAUTONUMINVPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMORDNEXT, 0);
			fieldManager.Declare(IAUTONUMORDPAD, 0);
			fieldManager.Declare(CAUTONUMORDPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMCRNNEXT, 0);
			fieldManager.Declare(IAUTONUMCRNPAD, 0);
			fieldManager.Declare(CAUTONUMCRNPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMQUONEXT, 0);
			fieldManager.Declare(IAUTONUMQUOPAD, 0);
			fieldManager.Declare(CAUTONUMQUOPREFIX, string.Empty);
			fieldManager.Declare(IWAREHOUSEID, 0);
			fieldManager.Declare(IAUTONUMCASHUPNEXT, 0);
			fieldManager.Declare(IAUTONUMCASHUPPAD, 0);
			fieldManager.Declare(CAUTONUMCASHUPPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMPETTYCASHNEXT, 0);
			fieldManager.Declare(IAUTONUMPETTYCASHPAD, 0);
			fieldManager.Declare(CAUTONUMPETTYCASHPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMCASHPICKUPNEXT, 0);
			fieldManager.Declare(IAUTONUMCASHPICKUPPAD, 0);
			fieldManager.Declare(CAUTONUMCASHPICKUPPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMRECEIPTNEXT, 0);
			fieldManager.Declare(IAUTONUMRECEIPTPAD, 0);
			fieldManager.Declare(CAUTONUMRECEIPTPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMREFUNDNEXT, 0);
			fieldManager.Declare(IAUTONUMREFUNDPAD, 0);
			fieldManager.Declare(CAUTONUMREFUNDPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMLAYBYRECEIPTNEXT, 0);
			fieldManager.Declare(IAUTONUMLAYBYRECEIPTPAD, 0);
			fieldManager.Declare(CAUTONUMLAYBYRECEIPTPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMLAYBYREFUNDNEXT, 0);
			fieldManager.Declare(IAUTONUMLAYBYREFUNDPAD, 0);
			fieldManager.Declare(CAUTONUMLAYBYREFUNDPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMDELIVNOTENEXT, 0);
			fieldManager.Declare(IAUTONUMDELIVNOTEPAD, 0);
			fieldManager.Declare(CAUTONUMDELIVNOTEPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMLAYBYNEXT, 0);
			fieldManager.Declare(IAUTONUMLAYBYPAD, 0);
			fieldManager.Declare(CAUTONUMLAYBYPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMKEEPASIDENEXT, 0);
			fieldManager.Declare(IAUTONUMKEEPASIDEPAD, 0);
			fieldManager.Declare(IAUTONUMKEEPASIDEPREFIX, string.Empty);
			fieldManager.Declare(IDOCKETINPUTMODE, 0);
			fieldManager.Declare(IAUTONUMCASHDRAWERHANDOVERNEXT, 0);
			fieldManager.Declare(IAUTONUMCASHDRAWERHANDOVERPAD, 0);
			fieldManager.Declare(CAUTONUMCASHDRAWERHANDOVERPREFIX, string.Empty);
			fieldManager.Declare(BUSEONSCREENKEYBOARD, false);
			// Declared as long, unlike the other id fields, which are int.
			fieldManager.Declare(IDPOSMENUSETUP, 0L);
			fieldManager.Declare(IAUTONUMGIVNEXT, 0);
			fieldManager.Declare(IAUTONUMGIVPAD, 0);
			fieldManager.Declare(CAUTONUMGIVPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMCGRNEXT, 0);
			fieldManager.Declare(IAUTONUMCGRPAD, 0);
			fieldManager.Declare(CAUTONUMCGRPREFIX, string.Empty);
			fieldManager.Declare(IAUTONUMATTRQTYADJUSTMENTNEXT, 0);
			fieldManager.Declare(IAUTONUMATTRQTYADJUSTMENTPAD, 0);
			fieldManager.Declare(CAUTONUMATTRQTYADJUSTMENTPREFIX, string.Empty);
			// Named as the branch id field below, so the base class knows which column identifies
			// the record's branch.
			fieldManager.Declare(_RETTILL_IBRANCHID, 0);
			// Audit dates start as NullDate, so a new record sends NULL for them unless they are
			// set.
			fieldManager.Declare(_RETTILL_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETTILL_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETTILL_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETTILL_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETTILL_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETTILL_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(ITILLLOGINSCREEN, 0);
			fieldManager.Declare(BAUTOLOGOUT, false);
			// Redeclaring idTill with the extra flag puts it in the read-only field set. That is
			// why the idTill property reads and writes readOnlyFields, why Insert (which lists
			// only writableFields) leaves the identity column out, and why Delete() uses it as its
			// key.
			fieldManager.Declare(IDTILL, 0, true);

			// Assign table name and branch identifier
			tableName = TABLENAME;
			branchIDFieldName = _RETTILL_IBRANCHID;
		}

		/// <summary>
		/// Gets and instantiates a RetailTill object from the database using the record's key.
		/// </summary>
		/// <param name="idTill">Key value to load the RetailTill from the database</param>
		/// <returns>A RetailTill object or NULL if nothing was loaded</returns>
		public static DBRetailTill GetRecord(int idTill)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating RetailTill from PK");
			// Zero is rejected because it is the default value of an unsaved record's idTill.
			// Negative ids are not checked here and simply fail to load in Get.
			if (idTill == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate RetailTill with idTill == 0");
			}

			DBRetailTill instance = new DBRetailTill();
			instance.Get(idTill);
			return instance;
		}

		/// <summary>
		/// Retrieve a single row of data from the database using it's primary key.
		/// </summary>
		/// <param name="idTill">idTill</param>
		///<exception cref="EvolutionDatabaseException">An EvolutionDatabaseException is thrown if the object's primary key is not null and the record cannot be loaded for this key using the branch identifying fields.</exception>
		public override void Get(int idTill)
		{
			string criteria = null;
			// idTill is an int, so formatting it into the SQL text needs no quoting.
			criteria = string.Format(@"
				idTill = {0} 
			", idTill);
			this.Get(criteria);
		}

		/// <summary>
		/// Retrieve a single row of data from the database given a filter.
		/// </summary>
		/// <param name="criteria">A filter for loading the record</param>
		/// <exception cref="EvolutionDatabaseException">An EvolutionDatabaseException is thrown if the record cannot be loaded</exception>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _retTill");
            //
            //	Cache access layer calls aren't required to be heaviliy optimised, as the cache determines when to use it.
            //	The following select statement is formatted in a way that will allow far easier maintenance. Also automatically
            //	generated code always contains a where clause which eliminates the need for a string replace for
            //	optional joins and filters.
            //
			SqlConnection conn = dbConn;
			// The criteria text is appended straight after "where", so it must be a complete SQL
			// predicate on _retTill with no alias. "top 1" without an order by means that if
			// several rows match, which one loads is up to the server.
			SqlCommand getCommand = new SqlCommand(
				@"select top 1 * from [_retTill] where " , conn);
            getCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Empty or null criteria is rejected before it is appended, because "where " on its
			// own would be invalid SQL.
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _retTill record without criteria");
			}

			getCommand.CommandText += criteria;
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_retTill) cannot be retrieved: " +
					"database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				getCommand.Transaction = DatabaseContext.DBTransaction;
			}
			// SingleRow lets the provider stop after the first row. When nothing matches, the
			// reader is closed before the throw so the shared connection is not left with an open
			// reader.
			SqlDataReader reader = getCommand.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException(@"RetailTill record with '{0}' was not found.", criteria.Trim());
			}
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
		/// GetID attempts to find the primary key for the current table matching the criteria
		/// </summary>
		/// <param name="criteria">A filter for loading the record</param>
		/// <exception cref="EvolutionDatabaseException">An EvolutionDatabaseException is thrown if the record cannot be loaded</exception>
		/// <returns>a valid primary key or -1 if nothing was found</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// GetID attempts to find the primary key for the current table matching the criteria and join conditions
		/// </summary>
		/// <param name="joins">A list of joins</param>
		/// <param name="filters">A list of filters for retrieving the record</param>
		/// <exception cref="EvolutionDatabaseException">An EvolutionDatabaseException is thrown if the record cannot be loaded</exception>
		/// <returns>a valid primary key or -1 if nothing was found</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _retTill");
			SqlConnection conn = dbConn;
			// joins is inserted as given after the "core" alias, so it must begin with its own
			// join keyword, and it can refer to the main table as core. filters and order must not
			// be null, because their Length is read. Empty strings leave out the where and order
			// by clauses.
			SqlCommand getCommand = new SqlCommand(
                @"select top 1 idTill from [_retTill] core " + joins + 
                (filters.Length > 0 ? " where " + filters : string.Empty) +
                (order.Length > 0 ? " order by " + order : string.Empty)
			    , conn);
            getCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: " +
					"database connection has not been initialised.");
			}

			object obj = null;
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				getCommand.Transaction = DatabaseContext.DBTransaction;
			}
			obj = getCommand.ExecuteScalar();

			// ExecuteScalar returns null when no row matches, which becomes -1. A real idTill is
			// an identity value and is never -1.
			if (obj == null)
			{
				return -1;
			}

			return (int)obj;
		}

		/// <summary>
		/// List gets a DataTable from the database containing all columns of the matching rows.
		/// </summary>
		/// <param name="joins">A list of joins</param>
		/// <param name="filters">A list of filters for retrieving the record</param>
		/// <exception cref="EvolutionDatabaseException">An EvolutionDatabaseException is thrown if the records cannot be loaded</exception>
		/// <returns>DataTable <b>core</b> must be used to address the primary entities</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// List gets a DataTable from the database containing all columns of the matching rows.
		/// </summary>
		/// <param name="joins">A list of joins</param>
		/// <param name="filters">A list of filters for retrieving the record</param>
		/// <exception cref="EvolutionDatabaseException">An EvolutionDatabaseException is thrown if the records cannot be loaded</exception>
		/// <returns>DataTable <b>core</b> must be used to address the primary entities</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _retTill");
			SqlConnection conn = dbConn;
			// Unlike the other methods, this one does not open the connection. SqlDataAdapter.Fill
			// opens a closed connection itself and closes it again afterwards.
			SqlCommand getCommand = new SqlCommand(
                @"select * from [_retTill] core " + joins +
                (filters.Length > 0 ? " where " + filters : string.Empty) +
                (order.Length > 0 ? " order by " + order : string.Empty)
			    , conn);
            getCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter ad = new SqlDataAdapter();
			DataTable table = new DataTable();
			ad.SelectCommand = getCommand;
			if (DatabaseContext.DBTransaction != null)
			{
				getCommand.Transaction = DatabaseContext.DBTransaction;
			}
			ad.Fill(table);

			return table;
		}

		/// <summary>
		/// Inserts the current object into the database
		/// </summary>
		/// <exception cref="ArgumentException">An ArgumentException is thrown if the database isn't in the correct state</exception>
		/// <exception cref="SqlException">An SqlException is thrown if anything goes wrong during the SQL Insert</exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _retTill");
			SqlConnection conn = dbConn;
			SqlCommand insertCommand = new SqlCommand("", conn);
			StringBuilder insertCommandText = new StringBuilder();
			insertCommandText.Append(@"insert into [_retTill] (
");
			// needComma is true only before the first name, so the first entry gets a space and
			// every later one gets a leading comma. With fields A and B this yields " A" then
			// ",B", each on its own line. The values list and the Update set list follow the same
			// pattern, so the column order and the parameter order match.
			bool needComma = true;
			foreach (string s in writableFields.FieldNames)
			{
				if (needComma)
				{
					insertCommandText.Append("	 ");
				}
				else
				{
					insertCommandText.Append("	,");
				}
				insertCommandText.Append(s + @"
");
				needComma = false;
			}

			insertCommandText.Append(@")
values (
");
			needComma = true;
			foreach (string s in writableFields.FieldNames)
			{
				if (needComma)
				{
					insertCommandText.Append("	 @");
				}
				else
				{
					insertCommandText.Append("	,@");
				}
				insertCommandText.Append(s + @"
");
				needComma = false;
			}

			// The trailing select returns the identity value created by this insert in the same
			// scope, and ExecuteScalar below reads it back. SQL Server returns scope_identity() as
			// numeric, so the result goes through Convert.ToInt32 rather than an (int) cast, which
			// would throw on a boxed decimal.
			insertCommandText.Append(@")
select scope_identity() ");
			insertCommand.CommandText = insertCommandText.ToString();
			foreach (string s in writableFields.FieldNames)
			{
				// Defaults.NullDate is the in-memory marker for "no date" and is written to the
				// database as NULL. Any other DateTime is sent as a real value.
				if (fields[s] is DateTime && (DateTime)fields[s] == Defaults.NullDate)
				{
					insertCommand.Parameters.AddWithValue("@" + s, DBNull.Value);
				}
				else
				{
					insertCommand.Parameters.AddWithValue("@" + s, fields[s]);
				}
			}
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record (_retTill) cannot be inserted: " +
					"database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				insertCommand.Transaction = DatabaseContext.DBTransaction;
			}
            insertCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Any auto-id fields need to be updated now!
			rawFields[IDTILL] = Convert.ToInt32(insertCommand.ExecuteScalar());
		}

		/// <summary>
		/// Update writes the modified fields to the database using the primary key
		/// </summary>
		/// <exception cref="SqlException">An SqlException is thrown if the SQL update fails</exception>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _retTill");
			// Ignore records that haven't changed
			if (modifiedFields.Count == 0)
			{
				return;
			}

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand updateCommand = new SqlCommand("", conn);
			StringBuilder updateCommandText = new StringBuilder();
			// Only modifiedFields are written, so columns that were never assigned keep their
			// database values. Example: setting only bActive produces "set bActive = @bActive
			// where idTill = @idTill".
			updateCommandText.Append(@"update [_retTill] set
");
			bool needComma = true;
			foreach (string s in modifiedFields.FieldNames)
			{
				if (needComma)
				{
					updateCommandText.Append("	 ");
				}
				else
				{
					updateCommandText.Append("	,");
				}
				updateCommandText.Append(s + @" = @" + s + @"
");
				needComma = false;
			}

			updateCommandText.Append("where ");
			updateCommandText.Append(@"idTill = @idTill
");
			updateCommand.CommandText = updateCommandText.ToString();
			foreach (string s in modifiedFields.FieldNames)
			{
				if (fields[s] is DateTime && (DateTime)fields[s] == Defaults.NullDate)
				{
					updateCommand.Parameters.AddWithValue("@" + s, DBNull.Value);
				}
				else
				{
					updateCommand.Parameters.AddWithValue("@" + s, fields[s]);
				}
			}
			// The key parameter is taken from the current field value. Changing idTill before
			// calling Update therefore targets a different row.
			updateCommand.Parameters.AddWithValue("@idTill", fields[IDTILL]);
			if (DatabaseContext.DBTransaction != null)
			{
				updateCommand.Transaction = DatabaseContext.DBTransaction;
			}
            updateCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: " +
					"database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
            // When SQL output to a stream is enabled, the command is recorded instead of run. No
            // rows are affected and the zero-rows check is skipped.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(updateCommand);
            }
            else if (updateCommand.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}

		/// <summary>
		/// Delete removes the current record using its identifying fields
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retTill");
			SqlConnection conn = dbConn;
			SqlCommand deleteCommand = new SqlCommand("", conn);
			StringBuilder deleteCommandText = new StringBuilder();
			deleteCommandText.Append("delete from [_retTill] where ");
			bool needComma = true;
			// The where clause is built from every read-only field, joined with "and". With only
			// idTill declared read-only, this becomes "idTill = @idTill".
			foreach (string s in readOnlyFields.FieldNames)
			{
				if (!needComma)
				{
					deleteCommandText.Append(@"
	 and ");
				}
				deleteCommandText.Append(s + @" = @" + s + @"
");
				needComma = false;
			}
			deleteCommand.CommandText = deleteCommandText.ToString();
			foreach (string s in readOnlyFields.FieldNames)
			{
				deleteCommand.Parameters.AddWithValue("@" + s, fields[s]);
			}
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: " +
					"database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				deleteCommand.Transaction = DatabaseContext.DBTransaction;
			}
            deleteCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            // When streaming SQL, the delete is only recorded and the zero-rows check is skipped.
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(deleteCommand);
            }
            else if (deleteCommand.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}

		/// <summary>
		/// Delete the record according to the primary key
		/// </summary>
		/// <param name="idTill">idTill</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(int idTill)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _retTill");
			SqlConnection conn = dbConn;
			SqlCommand deleteCommand = new SqlCommand("", conn);
            // The key is passed as a parameter. The row-count check below treats a missing row as
            // an error.
            deleteCommand.CommandText = @"delete from [_retTill] 
				where idTill = @idTill ";
			deleteCommand.Parameters.AddWithValue("@idTill", idTill);
			if (conn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: " +
					"database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed)
			{
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null)
			{
				deleteCommand.Transaction = DatabaseContext.DBTransaction;
			}
            deleteCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
            if (Defaults.OutputSqlToStream)
            {
                Defaults.AddCommandToStream(deleteCommand);
            }
            else if (deleteCommand.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
        }

		// Field Properties
		/// <summary>
		/// Represents idTill Data Field
		/// </summary>
		public int idTill
		{
			get
			{
				return (int)readOnlyFields[IDTILL];
			}
			set
			{
				readOnlyFields[IDTILL] = value;
			}
		}

		/// <summary>
		/// Represents cTillCode Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cTillCode
		{
			get
			{
				return (string)fields[CTILLCODE];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 6)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cTillCode' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "6"));
				}
				fields[CTILLCODE] = value;
			}
		}

		/// <summary>
		/// Represents bActive Data Field
		/// </summary>
		public bool bActive
		{
			get
			{
				return (bool)fields[BACTIVE];
			}
			set
			{
				fields[BACTIVE] = value;
			}
		}

		/// <summary>
		/// Represents iCurrentAgentID Data Field
		/// </summary>
		public int iCurrentAgentID
		{
			get
			{
				return (int)fields[ICURRENTAGENTID];
			}
			set
			{
				fields[ICURRENTAGENTID] = value;
			}
		}

		/// <summary>
		/// Represents bAutoNumPrependBranch Data Field
		/// </summary>
		public bool bAutoNumPrependBranch
		{
			get
			{
				return (bool)fields[BAUTONUMPREPENDBRANCH];
			}
			set
			{
				fields[BAUTONUMPREPENDBRANCH] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumInvNext Data Field
		/// </summary>
		public int iAutoNumInvNext
		{
			get
			{
				return (int)fields[IAUTONUMINVNEXT];
			}
			set
			{
				fields[IAUTONUMINVNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumInvPad Data Field
		/// </summary>
		public int iAutoNumInvPad
		{
			get
			{
				return (int)fields[IAUTONUMINVPAD];
			}
			set
			{
				fields[IAUTONUMINVPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumInvPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumInvPrefix
		{
			get
			{
				return (string)fields[CAUTONUMINVPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumInvPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMINVPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumOrdNext Data Field
		/// </summary>
		public int iAutoNumOrdNext
		{
			get
			{
				return (int)fields[IAUTONUMORDNEXT];
			}
			set
			{
				fields[IAUTONUMORDNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumOrdPad Data Field
		/// </summary>
		public int iAutoNumOrdPad
		{
			get
			{
				return (int)fields[IAUTONUMORDPAD];
			}
			set
			{
				fields[IAUTONUMORDPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumOrdPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumOrdPrefix
		{
			get
			{
				return (string)fields[CAUTONUMORDPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumOrdPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMORDPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumCrnNext Data Field
		/// </summary>
		public int iAutoNumCrnNext
		{
			get
			{
				return (int)fields[IAUTONUMCRNNEXT];
			}
			set
			{
				fields[IAUTONUMCRNNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumCrnPad Data Field
		/// </summary>
		public int iAutoNumCrnPad
		{
			get
			{
				return (int)fields[IAUTONUMCRNPAD];
			}
			set
			{
				fields[IAUTONUMCRNPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumCrnPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumCrnPrefix
		{
			get
			{
				return (string)fields[CAUTONUMCRNPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumCrnPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMCRNPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumQuoNext Data Field
		/// </summary>
		public int iAutoNumQuoNext
		{
			get
			{
				return (int)fields[IAUTONUMQUONEXT];
			}
			set
			{
				fields[IAUTONUMQUONEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumQuoPad Data Field
		/// </summary>
		public int iAutoNumQuoPad
		{
			get
			{
				return (int)fields[IAUTONUMQUOPAD];
			}
			set
			{
				fields[IAUTONUMQUOPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumQuoPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumQuoPrefix
		{
			get
			{
				return (string)fields[CAUTONUMQUOPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumQuoPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMQUOPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iWarehouseID Data Field
		/// </summary>
		public int iWarehouseID
		{
			get
			{
				return (int)fields[IWAREHOUSEID];
			}
			set
			{
				fields[IWAREHOUSEID] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumCashUpNext Data Field
		/// </summary>
		public int iAutoNumCashUpNext
		{
			get
			{
				return (int)fields[IAUTONUMCASHUPNEXT];
			}
			set
			{
				fields[IAUTONUMCASHUPNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumCashUpPad Data Field
		/// </summary>
		public int iAutoNumCashUpPad
		{
			get
			{
				return (int)fields[IAUTONUMCASHUPPAD];
			}
			set
			{
				fields[IAUTONUMCASHUPPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumCashUpPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumCashUpPrefix
		{
			get
			{
				return (string)fields[CAUTONUMCASHUPPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumCashUpPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMCASHUPPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumPettyCashNext Data Field
		/// </summary>
		public int iAutoNumPettyCashNext
		{
			get
			{
				return (int)fields[IAUTONUMPETTYCASHNEXT];
			}
			set
			{
				fields[IAUTONUMPETTYCASHNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumPettyCashPad Data Field
		/// </summary>
		public int iAutoNumPettyCashPad
		{
			get
			{
				return (int)fields[IAUTONUMPETTYCASHPAD];
			}
			set
			{
				fields[IAUTONUMPETTYCASHPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumPettyCashPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumPettyCashPrefix
		{
			get
			{
				return (string)fields[CAUTONUMPETTYCASHPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumPettyCashPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMPETTYCASHPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumCashPickupNext Data Field
		/// </summary>
		public int iAutoNumCashPickupNext
		{
			get
			{
				return (int)fields[IAUTONUMCASHPICKUPNEXT];
			}
			set
			{
				fields[IAUTONUMCASHPICKUPNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumCashPickupPad Data Field
		/// </summary>
		public int iAutoNumCashPickupPad
		{
			get
			{
				return (int)fields[IAUTONUMCASHPICKUPPAD];
			}
			set
			{
				fields[IAUTONUMCASHPICKUPPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumCashPickupPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumCashPickupPrefix
		{
			get
			{
				return (string)fields[CAUTONUMCASHPICKUPPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumCashPickupPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMCASHPICKUPPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumReceiptNext Data Field
		/// </summary>
		public int iAutoNumReceiptNext
		{
			get
			{
				return (int)fields[IAUTONUMRECEIPTNEXT];
			}
			set
			{
				fields[IAUTONUMRECEIPTNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumReceiptPad Data Field
		/// </summary>
		public int iAutoNumReceiptPad
		{
			get
			{
				return (int)fields[IAUTONUMRECEIPTPAD];
			}
			set
			{
				fields[IAUTONUMRECEIPTPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumReceiptPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumReceiptPrefix
		{
			get
			{
				return (string)fields[CAUTONUMRECEIPTPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumReceiptPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMRECEIPTPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumRefundNext Data Field
		/// </summary>
		public int iAutoNumRefundNext
		{
			get
			{
				return (int)fields[IAUTONUMREFUNDNEXT];
			}
			set
			{
				fields[IAUTONUMREFUNDNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumRefundPad Data Field
		/// </summary>
		public int iAutoNumRefundPad
		{
			get
			{
				return (int)fields[IAUTONUMREFUNDPAD];
			}
			set
			{
				fields[IAUTONUMREFUNDPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumRefundPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumRefundPrefix
		{
			get
			{
				return (string)fields[CAUTONUMREFUNDPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumRefundPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMREFUNDPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumLayByReceiptNext Data Field
		/// </summary>
		public int iAutoNumLayByReceiptNext
		{
			get
			{
				return (int)fields[IAUTONUMLAYBYRECEIPTNEXT];
			}
			set
			{
				fields[IAUTONUMLAYBYRECEIPTNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumLayByReceiptPad Data Field
		/// </summary>
		public int iAutoNumLayByReceiptPad
		{
			get
			{
				return (int)fields[IAUTONUMLAYBYRECEIPTPAD];
			}
			set
			{
				fields[IAUTONUMLAYBYRECEIPTPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumLayByReceiptPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumLayByReceiptPrefix
		{
			get
			{
				return (string)fields[CAUTONUMLAYBYRECEIPTPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumLayByReceiptPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMLAYBYRECEIPTPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumLayByRefundNext Data Field
		/// </summary>
		public int iAutoNumLayByRefundNext
		{
			get
			{
				return (int)fields[IAUTONUMLAYBYREFUNDNEXT];
			}
			set
			{
				fields[IAUTONUMLAYBYREFUNDNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumLayByRefundPad Data Field
		/// </summary>
		public int iAutoNumLayByRefundPad
		{
			get
			{
				return (int)fields[IAUTONUMLAYBYREFUNDPAD];
			}
			set
			{
				fields[IAUTONUMLAYBYREFUNDPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumLayByRefundPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumLayByRefundPrefix
		{
			get
			{
				return (string)fields[CAUTONUMLAYBYREFUNDPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumLayByRefundPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMLAYBYREFUNDPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumDelivNoteNext Data Field
		/// </summary>
		public int iAutoNumDelivNoteNext
		{
			get
			{
				return (int)fields[IAUTONUMDELIVNOTENEXT];
			}
			set
			{
				fields[IAUTONUMDELIVNOTENEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumDelivNotePad Data Field
		/// </summary>
		public int iAutoNumDelivNotePad
		{
			get
			{
				return (int)fields[IAUTONUMDELIVNOTEPAD];
			}
			set
			{
				fields[IAUTONUMDELIVNOTEPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumDelivNotePrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumDelivNotePrefix
		{
			get
			{
				return (string)fields[CAUTONUMDELIVNOTEPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumDelivNotePrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMDELIVNOTEPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumLayByNext Data Field
		/// </summary>
		public int iAutoNumLayByNext
		{
			get
			{
				return (int)fields[IAUTONUMLAYBYNEXT];
			}
			set
			{
				fields[IAUTONUMLAYBYNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumLayByPad Data Field
		/// </summary>
		public int iAutoNumLayByPad
		{
			get
			{
				return (int)fields[IAUTONUMLAYBYPAD];
			}
			set
			{
				fields[IAUTONUMLAYBYPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumLayByPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumLayByPrefix
		{
			get
			{
				return (string)fields[CAUTONUMLAYBYPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumLayByPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMLAYBYPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumKeepAsideNext Data Field
		/// </summary>
		public int iAutoNumKeepAsideNext
		{
			get
			{
				return (int)fields[IAUTONUMKEEPASIDENEXT];
			}
			set
			{
				fields[IAUTONUMKEEPASIDENEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumKeepAsidePad Data Field
		/// </summary>
		public int iAutoNumKeepAsidePad
		{
			get
			{
				return (int)fields[IAUTONUMKEEPASIDEPAD];
			}
			set
			{
				fields[IAUTONUMKEEPASIDEPAD] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumKeepAsidePrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string iAutoNumKeepAsidePrefix
		{
			get
			{
				return (string)fields[IAUTONUMKEEPASIDEPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'iAutoNumKeepAsidePrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[IAUTONUMKEEPASIDEPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iDocketInputMode Data Field
		/// </summary>
		public int iDocketInputMode
		{
			get
			{
				return (int)fields[IDOCKETINPUTMODE];
			}
			set
			{
				fields[IDOCKETINPUTMODE] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumCashDrawerHandoverNext Data Field
		/// </summary>
		public int iAutoNumCashDrawerHandoverNext
		{
			get
			{
				return (int)fields[IAUTONUMCASHDRAWERHANDOVERNEXT];
			}
			set
			{
				fields[IAUTONUMCASHDRAWERHANDOVERNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumCashDrawerHandoverPad Data Field
		/// </summary>
		public int iAutoNumCashDrawerHandoverPad
		{
			get
			{
				return (int)fields[IAUTONUMCASHDRAWERHANDOVERPAD];
			}
			set
			{
				fields[IAUTONUMCASHDRAWERHANDOVERPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumCashDrawerHandoverPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumCashDrawerHandoverPrefix
		{
			get
			{
				return (string)fields[CAUTONUMCASHDRAWERHANDOVERPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumCashDrawerHandoverPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMCASHDRAWERHANDOVERPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents bUseOnScreenKeyboard Data Field
		/// </summary>
		public bool bUseOnScreenKeyboard
		{
			get
			{
				return (bool)fields[BUSEONSCREENKEYBOARD];
			}
			set
			{
				fields[BUSEONSCREENKEYBOARD] = value;
			}
		}

		/// <summary>
		/// Represents idPOSMenuSetup Data Field
		/// </summary>
		public long idPOSMenuSetup
		{
			get
			{
				// Convert.ToInt64 accepts any numeric type stored in the field. For example, an
				// int 5 becomes 5L, where an (long) unboxing cast would throw.
				return Convert.ToInt64(fields[IDPOSMENUSETUP]);
			}
			set
			{
				fields[IDPOSMENUSETUP] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumGIVNext Data Field
		/// </summary>
		public int iAutoNumGIVNext
		{
			get
			{
				return (int)fields[IAUTONUMGIVNEXT];
			}
			set
			{
				fields[IAUTONUMGIVNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumGIVPad Data Field
		/// </summary>
		public int iAutoNumGIVPad
		{
			get
			{
				return (int)fields[IAUTONUMGIVPAD];
			}
			set
			{
				fields[IAUTONUMGIVPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumGIVPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumGIVPrefix
		{
			get
			{
				return (string)fields[CAUTONUMGIVPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumGIVPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMGIVPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumCGRNext Data Field
		/// </summary>
		public int iAutoNumCGRNext
		{
			get
			{
				return (int)fields[IAUTONUMCGRNEXT];
			}
			set
			{
				fields[IAUTONUMCGRNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumCGRPad Data Field
		/// </summary>
		public int iAutoNumCGRPad
		{
			get
			{
				return (int)fields[IAUTONUMCGRPAD];
			}
			set
			{
				fields[IAUTONUMCGRPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumCGRPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumCGRPrefix
		{
			get
			{
				return (string)fields[CAUTONUMCGRPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumCGRPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMCGRPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumAttrQtyAdjustmentNext Data Field
		/// </summary>
		public int iAutoNumAttrQtyAdjustmentNext
		{
			get
			{
				return (int)fields[IAUTONUMATTRQTYADJUSTMENTNEXT];
			}
			set
			{
				fields[IAUTONUMATTRQTYADJUSTMENTNEXT] = value;
			}
		}

		/// <summary>
		/// Represents iAutoNumAttrQtyAdjustmentPad Data Field
		/// </summary>
		public int iAutoNumAttrQtyAdjustmentPad
		{
			get
			{
				return (int)fields[IAUTONUMATTRQTYADJUSTMENTPAD];
			}
			set
			{
				fields[IAUTONUMATTRQTYADJUSTMENTPAD] = value;
			}
		}

		/// <summary>
		/// Represents cAutoNumAttrQtyAdjustmentPrefix Data Field
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		/// A EvolutionDatabaseException is thrown when the length of the value is greater than the database width for the specified field.
		/// </exception>
		public string cAutoNumAttrQtyAdjustmentPrefix
		{
			get
			{
				return (string)fields[CAUTONUMATTRQTYADJUSTMENTPREFIX];
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.Length > 20)
				{
					throw new EvolutionDatabaseException(string.Format("Property value could not be set. " + 
						"Database field 'cAutoNumAttrQtyAdjustmentPrefix' in table '_retTill' " + 
						"accepts a maximum character length of {0}.", "20"));
				}
				fields[CAUTONUMATTRQTYADJUSTMENTPREFIX] = value;
			}
		}

		/// <summary>
		/// Represents _retTill_iBranchID Data Field
		/// </summary>
		public int _retTill_iBranchID
		{
			get
			{
				return (int)fields[_RETTILL_IBRANCHID];
			}
			set
			{
				fields[_RETTILL_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// Represents _retTill_dCreatedDate Data Field
		/// </summary>
		public DateTime _retTill_dCreatedDate
		{
			get
			{
				// A NULL column read from the database is returned as Defaults.NullDate, the same
				// marker that Insert and Update turn back into NULL.
				if (fields[_RETTILL_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[_RETTILL_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Represents _retTill_dModifiedDate Data Field
		/// </summary>
		public DateTime _retTill_dModifiedDate
		{
			get
			{
				if (fields[_RETTILL_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[_RETTILL_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// Represents _retTill_iCreatedBranchID Data Field
		/// </summary>
		public int _retTill_iCreatedBranchID
		{
			get
			{
				return (int)fields[_RETTILL_ICREATEDBRANCHID];
			}
		}

		/// <summary>
		/// Represents _retTill_iModifiedBranchID Data Field
		/// </summary>
		public int _retTill_iModifiedBranchID
		{
			get
			{
				return (int)fields[_RETTILL_IMODIFIEDBRANCHID];
			}
		}

		/// <summary>
		/// Represents _retTill_iCreatedAgentID Data Field
		/// </summary>
		public int _retTill_iCreatedAgentID
		{
			get
			{
				return (int)fields[_RETTILL_ICREATEDAGENTID];
			}
		}

		/// <summary>
		/// Represents _retTill_iModifiedAgentID Data Field
		/// </summary>
		public int _retTill_iModifiedAgentID
		{
			get
			{
				return (int)fields[_RETTILL_IMODIFIEDAGENTID];
			}
		}

		/// <summary>
		/// Represents iTillLoginScreen Data Field
		/// </summary>
		public int iTillLoginScreen
		{
			get
			{
				return (int)fields[ITILLLOGINSCREEN];
			}
			set
			{
				fields[ITILLLOGINSCREEN] = value;
			}
		}

		/// <summary>
		/// Represents bAutoLogout Data Field
		/// </summary>
		public bool bAutoLogout
		{
			get
			{
				return (bool)fields[BAUTOLOGOUT];
			}
			set
			{
				fields[BAUTOLOGOUT] = value;
			}
		}

		#region Cache Members

		/// <summary>
		/// Implements ICloneable.Clone
		/// </summary>
		/// <returns>A deep copy of the current object</returns>
		public override object Clone()
		{
			// MemberwiseClone copies only references, so the clone would otherwise share this
			// object's field manager and its changes would show in both objects. The manager is
			// cloned and then mapFieldManager is called on the clone so that its field lookups use
			// the copy.
			DBRetailTill clone = MemberwiseClone() as DBRetailTill;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}

		#endregion

	}

}
