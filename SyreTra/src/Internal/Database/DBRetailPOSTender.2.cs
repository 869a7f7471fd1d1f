namespace SyreTra.Internal.Database {
	using System;
	using System.Diagnostics;
	using System.Data;
	using System.Data.SqlClient;
	using System.Text;
	/// <summary>Generated RecordWrapper for the _retPOSTender table.</summary>
	internal class DBRetailPOSTender : RecordWrapperBase, ICacheable {
		/// <summary>Constructor for a new record</summary>
		public DBRetailPOSTender() {
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Creating RetailPOSTender");

			// Each field's default value also fixes its CLR type, and the property getters cast to
			// that type. Changing, for example, 0 to 0L here would break the (int) casts.
			fieldManager.Declare(IDPOSTENDER, 0L);
			fieldManager.Declare(IPOSTRANSACTIONID, 0L);
			fieldManager.Declare(ITENDERTYPEID, 0);
			fieldManager.Declare(FAMOUNT, 0.0);
			fieldManager.Declare(CNARRATIVE, string.Empty);
			fieldManager.Declare(CCARDNUMBER, string.Empty);
			fieldManager.Declare(CCARDHOLDER, string.Empty);
			// Dates start as Defaults.NullDate, so a new record saves NULL for any date left
			// unset.
			fieldManager.Declare(DEXPIRYDATE, Defaults.NullDate);
			fieldManager.Declare(CEMVAPPLICATIONID, string.Empty);
			fieldManager.Declare(CEMVVERIFICATION, string.Empty);
			fieldManager.Declare(CEMVTRCERTIFICATE, string.Empty);
			fieldManager.Declare(CEMVAPPLLABEL, string.Empty);
			fieldManager.Declare(CCARDTYPE, string.Empty);
			fieldManager.Declare(CAUTHCODE, string.Empty);
			fieldManager.Declare(DEFTDATETIME, Defaults.NullDate);
			fieldManager.Declare(CEMVTSI, string.Empty);
			fieldManager.Declare(IDINVOICEDEPOSITS, 0);
			fieldManager.Declare(CEFTBUDGETPERIOD, string.Empty);
			fieldManager.Declare(CAUTHORISATIONID, string.Empty);
			fieldManager.Declare(CINSTITUTIONID, string.Empty);
			fieldManager.Declare(CTRANSACTIONTYPE, string.Empty);
			fieldManager.Declare(CACCOUNTTYPE, string.Empty);
			fieldManager.Declare(CE0210RESPCODE, string.Empty);
			fieldManager.Declare(CE0202RESPCODE, string.Empty);
			fieldManager.Declare(BCHIPCARD, false);
			fieldManager.Declare(CEFTREFERENCENUMBER, string.Empty);
			fieldManager.Declare(BMANUALEFT, false);
			fieldManager.Declare(_RETPOSTENDER_IBRANCHID, 0);
			fieldManager.Declare(_RETPOSTENDER_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETPOSTENDER_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_RETPOSTENDER_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_RETPOSTENDER_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_RETPOSTENDER_ICREATEDAGENTID, 0);
			fieldManager.Declare(_RETPOSTENDER_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(ICURRENCYID, 0);
			fieldManager.Declare(FAMOUNTFOREIGN, 0.0);

			// Re-declaring idPOSTender with the extra true flag marks it as the key, so it is read
			// through readOnlyFields and used as the match column by the instance Delete. This
			// must come after the plain declaration at the top.
			fieldManager.Declare(IDPOSTENDER, 0L, true);

			tableName = TABLENAME;
			// branchIDFieldName names the column that holds the branch, for branch-aware handling.
			branchIDFieldName = _RETPOSTENDER_IBRANCHID;
		}
		/// <summary>Returns a DBRetailPOSTender record with a given identifier.</summary>
		/// <param name="idPOSTender">Identifier to search for</param>
		/// <returns>
		///   New <see cref="DBRetailPOSTender">DBRetailPOSTender</see>
		///   record.
		/// </returns>
		public static DBRetailPOSTender GetRecord(long idPOSTender) {
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Creating RetailPOSTender from PK");

			// Zero is the default id of an unsaved record, so it is refused here instead of being
			// sent as a lookup that cannot match a saved row.
			if (idPOSTender == 0L)
				throw new EvolutionDatabaseException(
					"Cannot instantiate RetailPOSTender with idPOSTender == 0");

			DBRetailPOSTender retVal = new DBRetailPOSTender();
			retVal.Get(idPOSTender);
			return retVal;
		}

		#region Internal API
		/// <summary>
		///   Gets a _retPOSTender record from an identifier.
		/// </summary>
		/// <param name="idPOSTender">
		///   The identifier.
		/// </param>
		public override void Get(long idPOSTender) {
			string criteria = null;

			// The id is formatted into the SQL text. Since it is a long, only digits and a sign
			// can appear.
			criteria = string.Format(@"
				idPOSTender = {0} 
			", idPOSTender);

			Get(criteria);
		}
		/// <summary>
		///   Gets an existing _retPOSTender record from a given criteria string.
		/// </summary>
		/// <param name="criteria">The criteria to search for.</param>
		public override void Get(string criteria) {
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Getting _retPOSTender");

			// The connection is shared across records, so it is opened on demand and never closed
			// here. Whatever owns the connection is responsible for closing it.
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlComm = new SqlCommand(
				"select top 1 * from [_retPOSTender] where ", dbConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Without criteria the statement would end in a bare "where", so this check throws
			// before anything is sent to the server.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException(
					"Cannot retrieve _retPOSTender record without criteria");
			// The criteria are appended as raw SQL text, so callers must pass a valid where clause
			// with any literals already quoted.
			sqlComm.CommandText += criteria;

			if (dbConn == null)
				throw new EvolutionDatabaseException(
					"Record (_retPOSTender) cannot be retrieved: database connection " +
					"has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();

			// Enlisting in the ambient transaction is required. SqlCommand throws when its
			// connection has a pending local transaction that the command is not enlisted in.
			if (DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			// SingleRow, together with "top 1", reads at most one row. When several rows match,
			// the one returned depends on the server's choice, because no order is given.
			SqlDataReader myReader = sqlComm.ExecuteReader(CommandBehavior.SingleRow);
			// An empty result throws rather than leaving the record holding its default values.
			// The reader is closed first, because the throw bypasses the try/finally below.
			if (!myReader.HasRows) {
				myReader.Close();
				throw new EvolutionDatabaseException(
					"RetailPOSTender record with '{0}' was not found.", criteria.Trim());
			}
			try {
				myReader.Read();

				readFields(myReader);
			} finally {
				myReader.Close();
			}
		}
		/// <summary>
		///   Retrieves the identifier of a RetailPOSTender 
		///   using a standard where clause.
		/// </summary>
		/// <param name="criteria">
		///   The filter to use when retrieving the id identifier.
		/// </param>
		/// <returns>
		///   The id identifier of the RetailPOSTender.
		/// </returns>
		[DebuggerStepThrough]
		public static long GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}
		/// <summary>
		///   Retrieves the identifier of a RetailPOSTender 
		///   using a join string, a standard 
		///   where and order clause.
		/// </summary>
		/// <param name="joins">
		///   The join string to use, if there.
		/// </param>
		/// <param name="filters">
		///   The filter to use when retrieving the id identifier.
		/// </param>
		/// <param name="order">
		///   The order to retrieve the record.
		/// </param>
		/// <returns>
		///   The id identifier of the RetailPOSTender.
		/// </returns>
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order) {
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Getting ID from _retPOSTender");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// joins, filters and order are placed into the SQL as given, and none of them may be
			// null, since .Length is read on each. The table alias "core" is there so joins and
			// filters can qualify columns with it.
			SqlCommand sqlComm = new SqlCommand(
				"select top 1 idPOSTender from [_retPOSTender] core " + joins +
				((filters.Length > 0) ? " where " + filters : string.Empty) +
				((order.Length > 0) ? " order by " + order : string.Empty)
				, dbConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (dbConn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be retrieved: database connection " +
					"has not been initialised.");
			object retVal = null;
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			retVal = sqlComm.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, and -1 marks "not found". A row
			// whose id column is NULL would come back as DBNull, which Convert.ToInt64 rejects.
			if (retVal == null)
				return -1;
			return Convert.ToInt64(retVal);
		}
		/// <summary>
		///   Lists _retPOSTender records 
		///   using a standard where clause.
		/// </summary>
		/// <param name="joins">
		///   The join string to use, if there.
		/// </param>
		/// <param name="filters">
		///   The filter to use when listing the RetailPOSTender.
		/// </param>
		/// <returns>
		///   A <see cref="DataTable">DataTable</see> 
		///   of records matching the criteria.
		/// </returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters) {
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		///   Lists _retPOSTender records 
		///   using a standard where clause.
		/// </summary>
		/// <param name="joins">
		///   The join string to use, if there.
		/// </param>
		/// <param name="filters">
		///   The filter to use when listing the RetailPOSTender.
		/// </param>
		/// <param name="order">
		///   The order to retrieve the record.
		/// </param>
		/// <returns>
		///   A <see cref="DataTable">DataTable</see> 
		///   of records matching the criteria.
		/// </returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order) {
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Listing _retPOSTender");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			// Every column is returned. When joins are given, columns from the joined tables are
			// added as well.
			SqlCommand sqlComm = new SqlCommand(
				"select * from [_retPOSTender] core " + joins +
				((filters.Length > 0) ? " where " + filters : string.Empty) +
				((order.Length > 0) ? " order by " + order : string.Empty)
				, dbConn);
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// SqlDataAdapter.Fill opens a closed connection and closes it again afterwards, so
			// List has no explicit Open. It also has no null check on the connection.
			SqlDataAdapter sqlDa = new SqlDataAdapter();
			DataTable dataTable = new DataTable();
			sqlDa.SelectCommand = sqlComm;
			if (DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;

			sqlDa.Fill(dataTable);
			return dataTable;
		}
		/// <summary>
		///   Inserts a _retPOSTender record to the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert() {
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Inserting into _retPOSTender");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlComm = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [_retPOSTender] (\n");
			bool first = true;
			// The column list and the values list below walk writableFields in the same order.
			// Parameter names are the field names with "@" in front, so the two loops must stay in
			// step.
			foreach (string fieldName in writableFields.FieldNames) {
				if (first) {
					sql.Append("	 ");
				} else {
					sql.Append("	,");
				}
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			first = true;
			foreach (string fieldName in writableFields.FieldNames) {
				if (first) {
					sql.Append("	 @");
				} else {
					sql.Append("	,@");
				}
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\n");
			// The insert and the identity select run as one batch, so ExecuteScalar returns the
			// new key.
			sql.Append("select scope_identity() ");
			sqlComm.CommandText = sql.ToString();

			foreach (string fieldName in writableFields.FieldNames) {
				// Defaults.NullDate stands for "no date" in memory and is sent as DBNull, so such
				// a column is stored as NULL rather than as that sentinel date.
				if (fields[fieldName] is DateTime &&
					(DateTime)fields[fieldName] == Defaults.NullDate)
					sqlComm.Parameters.AddWithValue(
						"@" + fieldName, DBNull.Value);
				else
					sqlComm.Parameters.AddWithValue(
						"@" + fieldName, fields[fieldName]);
			}

			if (dbConn == null)
				throw new EvolutionDatabaseException(
					"Record (_retPOSTender) cannot be inserted: database connection " +
					"has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			sqlComm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// The generated identity is written back, so after Insert the object carries its new
			// idPOSTender and can be updated or deleted. scope_identity() returns the id from this
			// scope only, not one produced by a trigger.
			rawFields[IDPOSTENDER] = Convert.ToInt64(sqlComm.ExecuteScalar());
		}
		
		/// <summary>
		///   Updates a _retPOSTender record to the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Update() {
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Updating _retPOSTender");

			// With no modified fields the statement would be "update ... set where ...", which is
			// invalid SQL, so the method returns early and sends nothing.
			if (modifiedFields.Count == 0) {
				// No modifications!!
				return;
			}
			
			// Update takes DatabaseContext.DBConnection, while the other methods take
			// RecordWrapperBase.dbConn. A change to either source affects only the methods that
			// read it.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			SqlCommand sqlComm = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();
			sql.Append("update [_retPOSTender] set\n");
			bool first = true;
			// Only changed columns are written, so columns other callers changed since the load
			// are not overwritten with stale values.
			foreach (string fieldName in modifiedFields.FieldNames) {
				if (first) {
					sql.Append("	 ");
				} else {
					sql.Append("	,");
				}
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("idPOSTender = @idPOSTender\n");
			sqlComm.CommandText = sql.ToString();

			foreach (string fieldName in modifiedFields.FieldNames) {
				if (fields[fieldName] is DateTime &&
					(DateTime)fields[fieldName] == Defaults.NullDate)
					sqlComm.Parameters.AddWithValue(
						"@" + fieldName, DBNull.Value);
				else
					sqlComm.Parameters.AddWithValue(
						"@" + fieldName, fields[fieldName]);
			}
			// The key comes from fields rather than modifiedFields, so it is added even when it
			// was not changed. A zero-row result below means no row had this id.
			sqlComm.Parameters.AddWithValue("@idPOSTender", 
				fields[IDPOSTENDER]);

			if (DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			sqlComm.CommandTimeout =
				DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be updated: database connection " +
					"has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();

			// When Defaults.OutputSqlToStream is set, the command is handed to AddCommandToStream
			// instead of being executed, so the zero-rows check does not run.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(sqlComm);
			} else {
				// A zero count means the row with this id is gone, and the exception stops the
				// caller from thinking the save worked.
				if (sqlComm.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably" +
							" been removed.");
			}
		}
		
		/// <summary>
		///   Deletes a _retPOSTender record from the database.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete() {
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Deleting from _retPOSTender");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlComm = new SqlCommand("", dbConn);
			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [_retPOSTender] where ");
			bool first = true;
			// The where clause is built from readOnlyFields, which the constructor fills with only
			// idPOSTender, so it reduces to "idPOSTender = @idPOSTender". If more key fields were
			// declared, each would be ANDed in.
			foreach (string fieldName in readOnlyFields.FieldNames) {
				if (!first) {
					sql.Append("\n	 and ");
				}
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sqlComm.CommandText = sql.ToString();
			foreach (string fieldName in readOnlyFields.FieldNames) {
				sqlComm.Parameters.AddWithValue(
					"@" + fieldName, fields[fieldName]);
			}
			
			if (dbConn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be deleted: database connection " +
					"has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			sqlComm.CommandTimeout =
				DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(sqlComm);
			} else {
				if (sqlComm.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably" +
							" been removed.");
			}
		}
		/// <summary>
		///   Deletes a _retPOSTender record from the database.
		/// </summary>
		/// <param name="idPOSTender">Identifier to be removed</param>
		[DebuggerStepThrough]
		public static void Delete(long idPOSTender) {
			Trace.WriteLineIf(
				Defaults.TraceSwitch.TraceVerbose,
				"Deleting from _retPOSTender");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand sqlComm = new SqlCommand("", dbConn);
			sqlComm.CommandText = @"delete from [_retPOSTender] 
				where idPOSTender = @idPOSTender ";
			// The id is passed as a parameter, and the delete throws when no row has it.
			sqlComm.Parameters.AddWithValue("@idPOSTender", idPOSTender);
			
			if (dbConn == null)
				throw new EvolutionDatabaseException(
					"Record cannot be deleted: database connection " +
					"has not been initialised.");
			if (dbConn.State == System.Data.ConnectionState.Closed)
				dbConn.Open();

			if (DatabaseContext.DBTransaction != null)
				sqlComm.Transaction = DatabaseContext.DBTransaction;
			sqlComm.CommandTimeout =
				DatabaseContext.DefaultCommandTimeout;

			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(sqlComm);
			} else {
				if (sqlComm.ExecuteNonQuery() == 0)
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably" +
							" been removed.");
			}
		}


		/// <summary>The database table name.</summary>
		public const string TABLENAME = "_retPOSTender";
		
		/// <summary>Maps onto the idPOSTender database field.</summary>
		public const string IDPOSTENDER = "idPOSTender";
		/// <summary>Maps onto the iPOSTransactionID database field.</summary>
		public const string IPOSTRANSACTIONID = "iPOSTransactionID";
		/// <summary>Maps onto the iTenderTypeID database field.</summary>
		public const string ITENDERTYPEID = "iTenderTypeID";
		/// <summary>Maps onto the fAmount database field.</summary>
		public const string FAMOUNT = "fAmount";
		/// <summary>Maps onto the cNarrative database field.</summary>
		public const string CNARRATIVE = "cNarrative";
		/// <summary>Maps onto the cCardNumber database field.</summary>
		public const string CCARDNUMBER = "cCardNumber";
		/// <summary>Maps onto the cCardHolder database field.</summary>
		public const string CCARDHOLDER = "cCardHolder";
		/// <summary>Maps onto the dExpiryDate database field.</summary>
		public const string DEXPIRYDATE = "dExpiryDate";
		/// <summary>Maps onto the cEMVApplicationID database field.</summary>
		public const string CEMVAPPLICATIONID = "cEMVApplicationID";
		/// <summary>Maps onto the cEMVVerification database field.</summary>
		public const string CEMVVERIFICATION = "cEMVVerification";
		/// <summary>Maps onto the cEMVTrCertificate database field.</summary>
		public const string CEMVTRCERTIFICATE = "cEMVTrCertificate";
		/// <summary>Maps onto the cEMVApplLabel database field.</summary>
		public const string CEMVAPPLLABEL = "cEMVApplLabel";
		/// <summary>Maps onto the cCardType database field.</summary>
		public const string CCARDTYPE = "cCardType";
		/// <summary>Maps onto the cAuthCode database field.</summary>
		public const string CAUTHCODE = "cAuthCode";
		/// <summary>Maps onto the dEFTDateTime database field.</summary>
		public const string DEFTDATETIME = "dEFTDateTime";
		/// <summary>Maps onto the cEMVTSI database field.</summary>
		public const string CEMVTSI = "cEMVTSI";
		/// <summary>Maps onto the idInvoiceDeposits database field.</summary>
		public const string IDINVOICEDEPOSITS = "idInvoiceDeposits";
		/// <summary>Maps onto the cEFTBudgetPeriod database field.</summary>
		public const string CEFTBUDGETPERIOD = "cEFTBudgetPeriod";
		/// <summary>Maps onto the cAuthorisationID database field.</summary>
		public const string CAUTHORISATIONID = "cAuthorisationID";
		/// <summary>Maps onto the cInstitutionID database field.</summary>
		public const string CINSTITUTIONID = "cInstitutionID";
		/// <summary>Maps onto the cTransactionType database field.</summary>
		public const string CTRANSACTIONTYPE = "cTransactionType";
		/// <summary>Maps onto the cAccountType database field.</summary>
		public const string CACCOUNTTYPE = "cAccountType";
		/// <summary>Maps onto the cE0210RespCode database field.</summary>
		public const string CE0210RESPCODE = "cE0210RespCode";
		/// <summary>Maps onto the cE0202RespCode database field.</summary>
		public const string CE0202RESPCODE = "cE0202RespCode";
		/// <summary>Maps onto the bChipCard database field.</summary>
		public const string BCHIPCARD = "bChipCard";
		/// <summary>Maps onto the cEFTReferenceNumber database field.</summary>
		public const string CEFTREFERENCENUMBER = "cEFTReferenceNumber";
		/// <summary>Maps onto the bManualEFT database field.</summary>
		public const string BMANUALEFT = "bManualEFT";
		/// <summary>Maps onto the _retPOSTender_iBranchID database field.</summary>
		public const string _RETPOSTENDER_IBRANCHID = "_retPOSTender_iBranchID";
		/// <summary>Maps onto the _retPOSTender_dCreatedDate database field.</summary>
		public const string _RETPOSTENDER_DCREATEDDATE = "_retPOSTender_dCreatedDate";
		/// <summary>Maps onto the _retPOSTender_dModifiedDate database field.</summary>
		public const string _RETPOSTENDER_DMODIFIEDDATE = "_retPOSTender_dModifiedDate";
		/// <summary>Maps onto the _retPOSTender_iCreatedBranchID database field.</summary>
		public const string _RETPOSTENDER_ICREATEDBRANCHID = "_retPOSTender_iCreatedBranchID";
		/// <summary>Maps onto the _retPOSTender_iModifiedBranchID database field.</summary>
		public const string _RETPOSTENDER_IMODIFIEDBRANCHID = "_retPOSTender_iModifiedBranchID";
		/// <summary>Maps onto the _retPOSTender_iCreatedAgentID database field.</summary>
		public const string _RETPOSTENDER_ICREATEDAGENTID = "_retPOSTender_iCreatedAgentID";
		/// <summary>Maps onto the _retPOSTender_iModifiedAgentID database field.</summary>
		public const string _RETPOSTENDER_IMODIFIEDAGENTID = "_retPOSTender_iModifiedAgentID";
		/// <summary>Maps onto the iCurrencyID database field.</summary>
		public const string ICURRENCYID = "iCurrencyID";
		/// <summary>Maps onto the fAmountForeign database field.</summary>
		public const string FAMOUNTFOREIGN = "fAmountForeign";
		#endregion // #region Internal API


		#region Public Properties

		/// <summary>
		///   The 
		///   idPOSTender
		///    field.
		/// </summary>
		public long idPOSTender {
			get {
				// Convert.ToInt64 accepts whatever numeric type the reader stored for the key,
				// whereas the int getters use a direct cast, which throws if the stored boxed type
				// is not int.
				return Convert.ToInt64(readOnlyFields[IDPOSTENDER]);
			}
			set {
				readOnlyFields[IDPOSTENDER] = value;
			}
		}
		/// <summary>
		///   The 
		///   iPOSTransactionID
		///    field.
		/// </summary>
		public long iPOSTransactionID {
			get {
				// The column is declared with 0L, so it is read through Convert rather than a
				// direct cast.
				return Convert.ToInt64(fields[IPOSTRANSACTIONID]);
			}
			set {
				fields[IPOSTRANSACTIONID] = value;
			}
		}
		/// <summary>
		///   The 
		///   iTenderTypeID
		///    field.
		/// </summary>
		public int iTenderTypeID {
			get {
				// This direct cast throws InvalidCastException if the stored value is not a boxed
				// int, for example a DBNull from a NULL column.
				return (int)fields[ITENDERTYPEID];
			}
			set {
				fields[ITENDERTYPEID] = value;
			}
		}
		/// <summary>
		///   The 
		///   fAmount
		///    field.
		/// </summary>
		public double fAmount {
			get {
				return (double)fields[FAMOUNT];
			}
			set {
				fields[FAMOUNT] = value;
			}
		}
		/// <summary>
		///   The 
		///   cNarrative
		///    field.
		/// </summary>
		public string cNarrative {
			get {
				return (string)fields[CNARRATIVE];
			}
			set {
				if (value == null) value = string.Empty;
				// Each string setter turns null into an empty string and rejects values longer
				// than the column width, for example 1025 characters into cNarrative. Oversized
				// values therefore fail here, before they reach SQL Server.
				if (value.Length > 1024)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cNarrative' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 1024.");
				fields[CNARRATIVE] = value;
			}
		}
		/// <summary>
		///   The 
		///   cCardNumber
		///    field.
		/// </summary>
		public string cCardNumber {
			get {
				return (string)fields[CCARDNUMBER];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 20)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cCardNumber' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 20.");
				fields[CCARDNUMBER] = value;
			}
		}
		/// <summary>
		///   The 
		///   cCardHolder
		///    field.
		/// </summary>
		public string cCardHolder {
			get {
				return (string)fields[CCARDHOLDER];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 100)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cCardHolder' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 100.");
				fields[CCARDHOLDER] = value;
			}
		}
		/// <summary>
		///   The 
		///   dExpiryDate
		///    field.
		/// </summary>
		public DateTime dExpiryDate {
			get {
				// A date column read back as NULL is reported as Defaults.NullDate. Insert and
				// Update convert that value back to NULL, so the round trip is kept.
				if (fields[DEXPIRYDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DEXPIRYDATE];
			}
			set {
				fields[DEXPIRYDATE] = value;
			}
		}
		/// <summary>
		///   The 
		///   cEMVApplicationID
		///    field.
		/// </summary>
		public string cEMVApplicationID {
			get {
				return (string)fields[CEMVAPPLICATIONID];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 40)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cEMVApplicationID' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 40.");
				fields[CEMVAPPLICATIONID] = value;
			}
		}
		/// <summary>
		///   The 
		///   cEMVVerification
		///    field.
		/// </summary>
		public string cEMVVerification {
			get {
				return (string)fields[CEMVVERIFICATION];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 10)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cEMVVerification' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 10.");
				fields[CEMVVERIFICATION] = value;
			}
		}
		/// <summary>
		///   The 
		///   cEMVTrCertificate
		///    field.
		/// </summary>
		public string cEMVTrCertificate {
			get {
				return (string)fields[CEMVTRCERTIFICATE];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 20)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cEMVTrCertificate' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 20.");
				fields[CEMVTRCERTIFICATE] = value;
			}
		}
		/// <summary>
		///   The 
		///   cEMVApplLabel
		///    field.
		/// </summary>
		public string cEMVApplLabel {
			get {
				return (string)fields[CEMVAPPLLABEL];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 20)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cEMVApplLabel' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 20.");
				fields[CEMVAPPLLABEL] = value;
			}
		}
		/// <summary>
		///   The 
		///   cCardType
		///    field.
		/// </summary>
		public string cCardType {
			get {
				return (string)fields[CCARDTYPE];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 200)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cCardType' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 200.");
				fields[CCARDTYPE] = value;
			}
		}
		/// <summary>
		///   The 
		///   cAuthCode
		///    field.
		/// </summary>
		public string cAuthCode {
			get {
				return (string)fields[CAUTHCODE];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 6)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cAuthCode' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 6.");
				fields[CAUTHCODE] = value;
			}
		}
		/// <summary>
		///   The 
		///   dEFTDateTime
		///    field.
		/// </summary>
		public DateTime dEFTDateTime {
			get {
				if (fields[DEFTDATETIME] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DEFTDATETIME];
			}
			set {
				fields[DEFTDATETIME] = value;
			}
		}
		/// <summary>
		///   The 
		///   cEMVTSI
		///    field.
		/// </summary>
		public string cEMVTSI {
			get {
				return (string)fields[CEMVTSI];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 4)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cEMVTSI' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 4.");
				fields[CEMVTSI] = value;
			}
		}
		/// <summary>
		///   The 
		///   idInvoiceDeposits
		///    field.
		/// </summary>
		public int idInvoiceDeposits {
			get {
				return (int)fields[IDINVOICEDEPOSITS];
			}
			set {
				fields[IDINVOICEDEPOSITS] = value;
			}
		}
		/// <summary>
		///   The 
		///   cEFTBudgetPeriod
		///    field.
		/// </summary>
		public string cEFTBudgetPeriod {
			get {
				return (string)fields[CEFTBUDGETPERIOD];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 2)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cEFTBudgetPeriod' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 2.");
				fields[CEFTBUDGETPERIOD] = value;
			}
		}
		/// <summary>
		///   The 
		///   cAuthorisationID
		///    field.
		/// </summary>
		public string cAuthorisationID {
			get {
				return (string)fields[CAUTHORISATIONID];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 6)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cAuthorisationID' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 6.");
				fields[CAUTHORISATIONID] = value;
			}
		}
		/// <summary>
		///   The 
		///   cInstitutionID
		///    field.
		/// </summary>
		public string cInstitutionID {
			get {
				return (string)fields[CINSTITUTIONID];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 11)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cInstitutionID' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 11.");
				fields[CINSTITUTIONID] = value;
			}
		}
		/// <summary>
		///   The 
		///   cTransactionType
		///    field.
		/// </summary>
		public string cTransactionType {
			get {
				return (string)fields[CTRANSACTIONTYPE];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 2)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cTransactionType' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 2.");
				fields[CTRANSACTIONTYPE] = value;
			}
		}
		/// <summary>
		///   The 
		///   cAccountType
		///    field.
		/// </summary>
		public string cAccountType {
			get {
				return (string)fields[CACCOUNTTYPE];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 2)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cAccountType' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 2.");
				fields[CACCOUNTTYPE] = value;
			}
		}
		/// <summary>
		///   The 
		///   cE0210RespCode
		///    field.
		/// </summary>
		public string cE0210RespCode {
			get {
				return (string)fields[CE0210RESPCODE];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 2)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cE0210RespCode' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 2.");
				fields[CE0210RESPCODE] = value;
			}
		}
		/// <summary>
		///   The 
		///   cE0202RespCode
		///    field.
		/// </summary>
		public string cE0202RespCode {
			get {
				return (string)fields[CE0202RESPCODE];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 2)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cE0202RespCode' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 2.");
				fields[CE0202RESPCODE] = value;
			}
		}
		/// <summary>
		///   The 
		///   bChipCard
		///    field.
		/// </summary>
		public bool bChipCard {
			get {
				return (bool)fields[BCHIPCARD];
			}
			set {
				fields[BCHIPCARD] = value;
			}
		}
		/// <summary>
		///   The 
		///   cEFTReferenceNumber
		///    field.
		/// </summary>
		public string cEFTReferenceNumber {
			get {
				return (string)fields[CEFTREFERENCENUMBER];
			}
			set {
				if (value == null) value = string.Empty;
				if (value.Length > 20)
					throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cEFTReferenceNumber' " +
						"in table '_retPOSTender' accepts " +
						"a maximum character length of 20.");
				fields[CEFTREFERENCENUMBER] = value;
			}
		}
		/// <summary>
		///   The 
		///   bManualEFT
		///    field.
		/// </summary>
		public bool bManualEFT {
			get {
				return (bool)fields[BMANUALEFT];
			}
			set {
				fields[BMANUALEFT] = value;
			}
		}
		/// <summary>
		///   The 
		///   _retPOSTender_iBranchID
		///    field.
		/// </summary>
		public int _retPOSTender_iBranchID {
			get {
				// This value, named by branchIDFieldName, has a setter, unlike the created and
				// modified branch stamps.
				return (int)fields[_RETPOSTENDER_IBRANCHID];
			}
			set {
				fields[_RETPOSTENDER_IBRANCHID] = value;
			}
		}
		/// <summary>
		///   The 
		///   _retPOSTender_dCreatedDate
		///    field.
		/// </summary>
		public DateTime _retPOSTender_dCreatedDate {
			get {
				// The audit stamps expose only a getter. The class never assigns these fields, so
				// any value comes from the database or the field manager.
				if (fields[_RETPOSTENDER_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RETPOSTENDER_DCREATEDDATE];
			}
		}
		/// <summary>
		///   The 
		///   _retPOSTender_dModifiedDate
		///    field.
		/// </summary>
		public DateTime _retPOSTender_dModifiedDate {
			get {
				if (fields[_RETPOSTENDER_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_RETPOSTENDER_DMODIFIEDDATE];
			}
		}
		/// <summary>
		///   The 
		///   _retPOSTender_iCreatedBranchID
		///    field.
		/// </summary>
		public int _retPOSTender_iCreatedBranchID {
			get {
				return (int)fields[_RETPOSTENDER_ICREATEDBRANCHID];
			}
		}
		/// <summary>
		///   The 
		///   _retPOSTender_iModifiedBranchID
		///    field.
		/// </summary>
		public int _retPOSTender_iModifiedBranchID {
			get {
				return (int)fields[_RETPOSTENDER_IMODIFIEDBRANCHID];
			}
		}
		/// <summary>
		///   The 
		///   _retPOSTender_iCreatedAgentID
		///    field.
		/// </summary>
		public int _retPOSTender_iCreatedAgentID {
			get {
				return (int)fields[_RETPOSTENDER_ICREATEDAGENTID];
			}
		}
		/// <summary>
		///   The 
		///   _retPOSTender_iModifiedAgentID
		///    field.
		/// </summary>
		public int _retPOSTender_iModifiedAgentID {
			get {
				return (int)fields[_RETPOSTENDER_IMODIFIEDAGENTID];
			}
		}
		/// <summary>
		///   The 
		///   iCurrencyID
		///    field.
		/// </summary>
		public int iCurrencyID {
			get {
				return (int)fields[ICURRENCYID];
			}
			set {
				fields[ICURRENCYID] = value;
			}
		}
		/// <summary>
		///   The 
		///   fAmountForeign
		///    field.
		/// </summary>
		public double fAmountForeign {
			get {
				return (double)fields[FAMOUNTFOREIGN];
			}
			set {
				fields[FAMOUNTFOREIGN] = value;
			}
		}
		#endregion // #region Properties
		/// <summary>Clones the business object.</summary>
		/// <returns>
		///   A cloned <see cref="DBRetailPOSTender">DBRetailPOSTender</see>.
		/// </returns>
		public override object Clone() {
			// The copy is shallow, so every other reference field is still shared with the source
			// object.
			DBRetailPOSTender retVal =
				MemberwiseClone() as DBRetailPOSTender;
			// MemberwiseClone copies only the reference to fieldManager, so the clone gets its own
			// copy here. Without it, edits to either object would show in both.
			retVal.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// The field views are re-pointed at the cloned manager, so the clone's fields and
			// modifiedFields stop reading the original's data.
			retVal.mapFieldManager();
			return retVal;
		}
	}
}
