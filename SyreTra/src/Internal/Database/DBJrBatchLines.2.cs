/*
 * Maps single rows of the _btblJrBatchLines table onto an object whose typed properties read and
 * write a shared field collection, and runs the SQL that loads, inserts, updates and deletes those
 * rows. Get fills the fields from one selected row, Insert stores the generated key, and Update
 * and Delete build their SQL from the field collections, so a record must be loaded or inserted
 * before it is updated or deleted. Static GetID and List run queries built from caller-supplied
 * SQL fragments. Every command uses a shared connection, opens it if it is closed, and joins
 * DatabaseContext.DBTransaction whenever one is set.
 */
namespace SyreTra.Internal.Database
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.Text;

	/// <summary>
	///	This class encapsulates the _btblJrBatchLines table.
	/// </summary>
	/// <remarks>
	///	The following Methods are available:
	///	- Get(Int32)
	///	- Get(String)
	///	- Insert()
	///	- Update()
	///	- Delete()
	///	- Clone()
	///
	///	The following static Methods are available:
	///	- GetRecord(Int32 _idBatchLines)
	///	- GetID(String)
	///	- GetID(String, String, String)
	///	- List(String, String)
	///	- List(String, String, String)
	///	- Delete(Int32 _idBatchLines)
	///
	///	The following Properties are available:
	///	- idBatchLines  (long)
	///	- iBatchesID  (long)
	///	- dTxDate 
	///	- iAccountID  (long)
	///	- cDescription  (string)
	///	- cReference  (string)
	///	- fDebit  (double)
	///	- fCredit  (double)
	///	- fTaxAmount  (double)
	///	- iTaxTypeID  (long)
	///	- iTaxAccountID  (long)
	///	- iProjectID  (long)
	///	- bAccrual 
	///	- iFCAccCurrencyID  (long)
	///	- fExchangeRate  (double)
	///	- fDebitForeign  (double)
	///	- fCreditForeign  (double)
	///	- fTaxAmountForeign  (double)
	///	- xAttribute 
	///	- _btblJrBatchLines_iBranchID  (long)
	///	- _btblJrBatchLines_dCreatedDate 
	///	- _btblJrBatchLines_dModifiedDate 
	///	- _btblJrBatchLines_iCreatedBranchID  (long)
	///	- _btblJrBatchLines_iModifiedBranchID  (long)
	///	- _btblJrBatchLines_iCreatedAgentID  (long)
	///	- _btblJrBatchLines_iModifiedAgentID  (long)
	///	- iMajorIndustryCodeID  (long)
	///	- cTaxCompanyName  (string)
	///	- cTaxCompanyRegistration  (string)
	///	- cTaxRegistration  (string)
	/// </remarks>
	internal class DBJrBatchLines : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Table name used in every SQL statement below and handed to the base class in the
		/// constructor.
		/// </summary>
		public const string TABLENAME = "_btblJrBatchLines";

		/// <summary>
		/// Column names, used both as keys into the field collections and as the SQL column and
		/// parameter names, so each must match the database column exactly.
		/// </summary>
		public const string IDBATCHLINES = "idBatchLines";
		public const string IBATCHESID = "iBatchesID";
		public const string DTXDATE = "dTxDate";
		public const string IACCOUNTID = "iAccountID";
		public const string CDESCRIPTION = "cDescription";
		public const string CREFERENCE = "cReference";
		public const string FDEBIT = "fDebit";
		public const string FCREDIT = "fCredit";
		public const string FTAXAMOUNT = "fTaxAmount";
		public const string ITAXTYPEID = "iTaxTypeID";
		public const string ITAXACCOUNTID = "iTaxAccountID";
		public const string IPROJECTID = "iProjectID";
		public const string BACCRUAL = "bAccrual";
		public const string IFCACCCURRENCYID = "iFCAccCurrencyID";
		public const string FEXCHANGERATE = "fExchangeRate";
		public const string FDEBITFOREIGN = "fDebitForeign";
		public const string FCREDITFOREIGN = "fCreditForeign";
		public const string FTAXAMOUNTFOREIGN = "fTaxAmountForeign";
		public const string XATTRIBUTE = "xAttribute";
		public const string _BTBLJRBATCHLINES_IBRANCHID = "_btblJrBatchLines_iBranchID";
		public const string _BTBLJRBATCHLINES_DCREATEDDATE = "_btblJrBatchLines_dCreatedDate";
		public const string _BTBLJRBATCHLINES_DMODIFIEDDATE = "_btblJrBatchLines_dModifiedDate";
		public const string _BTBLJRBATCHLINES_ICREATEDBRANCHID = "_btblJrBatchLines_iCreatedBranchID";
		public const string _BTBLJRBATCHLINES_IMODIFIEDBRANCHID = "_btblJrBatchLines_iModifiedBranchID";
		public const string _BTBLJRBATCHLINES_ICREATEDAGENTID = "_btblJrBatchLines_iCreatedAgentID";
		public const string _BTBLJRBATCHLINES_IMODIFIEDAGENTID = "_btblJrBatchLines_iModifiedAgentID";
		public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";
		public const string CTAXCOMPANYNAME = "cTaxCompanyName";
		public const string CTAXCOMPANYREGISTRATION = "cTaxCompanyRegistration";
		public const string CTAXREGISTRATION = "cTaxRegistration";

		public DBJrBatchLines() : base()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JrBatchLines");

			// Each column is declared with a typed default: 0 for integers, 0d for doubles, false
			// for the flag, an empty string for text, Defaults.NullDate for dates and null for
			// xAttribute. The property getters cast to these same types.
			fieldManager.Declare(IDBATCHLINES, (int)0);
			fieldManager.Declare(IBATCHESID, (int)0);
			fieldManager.Declare(DTXDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(IACCOUNTID, (int)0);
			fieldManager.Declare(CDESCRIPTION, (string)string.Empty);
			fieldManager.Declare(CREFERENCE, (string)string.Empty);
			fieldManager.Declare(FDEBIT, (double)0d);
			fieldManager.Declare(FCREDIT, (double)0d);
			fieldManager.Declare(FTAXAMOUNT, (double)0d);
			fieldManager.Declare(ITAXTYPEID, (int)0);
			fieldManager.Declare(ITAXACCOUNTID, (int)0);
			fieldManager.Declare(IPROJECTID, (int)0);
			fieldManager.Declare(BACCRUAL, (bool)false);
			fieldManager.Declare(IFCACCCURRENCYID, (int)0);
			fieldManager.Declare(FEXCHANGERATE, (double)0d);
			fieldManager.Declare(FDEBITFOREIGN, (double)0d);
			fieldManager.Declare(FCREDITFOREIGN, (double)0d);
			fieldManager.Declare(FTAXAMOUNTFOREIGN, (double)0d);
			fieldManager.Declare(XATTRIBUTE, (object)null);
			fieldManager.Declare(_BTBLJRBATCHLINES_IBRANCHID, (int)0);
			fieldManager.Declare(_BTBLJRBATCHLINES_DCREATEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_BTBLJRBATCHLINES_DMODIFIEDDATE, (DateTime)Defaults.NullDate);
			fieldManager.Declare(_BTBLJRBATCHLINES_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_BTBLJRBATCHLINES_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_BTBLJRBATCHLINES_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_BTBLJRBATCHLINES_IMODIFIEDAGENTID, (int)0);
			fieldManager.Declare(IMAJORINDUSTRYCODEID, (int)0);
			fieldManager.Declare(CTAXCOMPANYNAME, (string)string.Empty);
			fieldManager.Declare(CTAXCOMPANYREGISTRATION, (string)string.Empty);
			fieldManager.Declare(CTAXREGISTRATION, (string)string.Empty);

			// The key column is declared a second time with an extra true argument. The
			// idBatchLines property goes through readOnlyFields, and Delete() builds its where
			// clause from readOnlyFields.
			fieldManager.Declare(IDBATCHLINES, (int)0, true);
			// The table name and branch column are stored on the base class for its own use.
			this.tableName = TABLENAME;
			this.branchIDFieldName = _BTBLJRBATCHLINES_IBRANCHID;
		}

		public static DBJrBatchLines GetRecord(int idBatchLines)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JrBatchLines from PK");

            // A key of 0 is rejected before any query runs, so a new record that has not been
            // inserted cannot be loaded through this method.
            if (idBatchLines == 0)
            {
                throw new EvolutionDatabaseException("Cannot instantiate JrBatchLines with idBatchLines == 0");
            }

			DBJrBatchLines _newDBJrBatchLines = new DBJrBatchLines();
			_newDBJrBatchLines.Get(idBatchLines);
			return _newDBJrBatchLines;
		}

		/// <summary>
		///	Gets a DBJrBatchLines record from the table _btblJrBatchLines.
		/// </summary>
		/// <exception cref="EvolutionDatabaseException">
		///	Thrown if the idBatchLines does not match an existing record in the _btblJrBatchLines.
		/// </exception>
		public override void Get(int idBatchLines)
		{
			string _criteria = null;

			// For example, Get(42) produces the criteria "idBatchLines = 42" padded with newlines
			// and tabs. Get(string) appends this after "where ", and the padding is trimmed only
			// in the not-found message.
			_criteria = string.Format(@"
				idBatchLines = {0} 
			", idBatchLines);



			Get(_criteria);
		}

		public override void Get(string criteria)
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblJrBatchLines");

			SqlConnection _dbConn = dbConn;
			// The statement ends in "where ", so the criteria string must be a complete SQL
			// condition. Top 1 means that when several rows match, only the first one the server
			// returns is read.
			SqlCommand _dbCommand = new SqlCommand("select top 1 * from [_btblJrBatchLines] where ", _dbConn);
			_dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The check runs after the command is built but before it is used, so null or empty
			// criteria throw EvolutionException rather than sending an incomplete where clause.
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve _btblJrBatchLines record without criteria");
			}

			_dbCommand.CommandText += criteria;

			if (_dbConn == null){
				throw new EvolutionDatabaseException("Record (_btblJrBatchLines) cannot be retrieved: database connection has not been initialised.");
			}
			// The connection is opened only when it is closed and is not closed again here, so it
			// stays open for later calls.
			if (_dbConn.State == ConnectionState.Closed) {
				_dbConn.Open();
			}
			// Enlisting in the ambient transaction lets the read see rows written earlier in the
			// same transaction.
			if ((DatabaseContext.DBTransaction != null))
			{
				_dbCommand.Transaction = DatabaseContext.DBTransaction;
			}

			// CommandBehavior.SingleRow matches the top 1 in the query. Only the first row is read
			// either way.
			SqlDataReader _dbReader = _dbCommand.ExecuteReader(CommandBehavior.SingleRow);

			// With no matching row the reader is closed before throwing, so the connection is not
			// left with an open reader.
			if (_dbReader.HasRows == false)
			{
				_dbReader.Close();
				throw new EvolutionDatabaseException("JrBatchLines record with '{0}' was not found.", criteria.Trim());
			}

			// readFields fills this object's fields from the current row. The finally block closes
			// the reader even if that mapping throws.
			try
			{
				_dbReader.Read();
				readFields(_dbReader);
			}
			finally
			{
				_dbReader.Close();
			}
		}

		// '# =========== ID GET FUNCTION ===========
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{

			// The single argument becomes the where filter, with no joins and no ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}

		[DebuggerStepThrough]
		public static int GetID(string joins, string filters, string order)
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJrBatchLines");

			SqlConnection _dbConn = dbConn;
			// The table is aliased "core" so joined tables can be told apart. For example, joins
			// "", filters "iBatchesID = 5" and order "" give "select top 1 idBatchLines from
			// [_btblJrBatchLines] core  where iBatchesID = 5". filters and order must not be null,
			// because their Length is read.
			SqlCommand _dbCommand = new SqlCommand(@"select top 1 idBatchLines from [_btblJrBatchLines] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), _dbConn);
			_dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (_dbConn == null){
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object rtnValue = null;
			if (_dbConn.State
			    == ConnectionState.Closed) {
				_dbConn.Open();
			}
			if ((DatabaseContext.DBTransaction != null))
			{
				_dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			rtnValue = _dbCommand.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, which is reported as -1 rather than
			// throwing.
			if (rtnValue == null){
				return -1;
			} else {
				return (int)rtnValue;
			}
		}

		// '# =========== LIST FUNCTION ===========
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{

			// An empty order string leaves out the order by clause.
			return List(joins, filters, string.Empty);
		}

		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblJrBatchLines");

			SqlConnection _dbConn = dbConn;
			// Built the same way as the GetID query but selects every column and returns all
			// matching rows. joins, filters and order must not be null.
			SqlCommand _dbCommand = new SqlCommand(@"select * from [_btblJrBatchLines] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), _dbConn);
			_dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter _dbAdapter = new SqlDataAdapter();
			DataTable _dTable = new DataTable();

			_dbAdapter.SelectCommand = _dbCommand;
			if ((DatabaseContext.DBTransaction != null))
			{
				_dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			// SqlDataAdapter.Fill opens a closed connection for the fill and closes it again
			// afterwards. This method has no null-connection check of its own.
			_dbAdapter.Fill(_dTable);
			return _dTable;

		}

		// '# ========== SAVE FUNCTIONS    ===========
		[DebuggerStepThrough]
		public void Insert()
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJrBatchLines");

			SqlConnection _dbConn = dbConn;
			SqlCommand _dbCommand = new SqlCommand(string.Empty, _dbConn);
			var _sql = new StringBuilder();

			// The column list and the values list both come from writableFields.FieldNames in the
			// same order, and only the first entry has no leading comma. For two fields iBatchesID
			// and dTxDate this gives "(\n\t iBatchesID\n\t,dTxDate\n)" followed by "values (\n\t
			// @iBatchesID\n\t,@dTxDate\n)".
			_sql.Append("insert into [_btblJrBatchLines] (\n");
			var _Separator = true;
			foreach (var field in writableFields.FieldNames) {
				if (_Separator) {
					_sql.Append("\t ");
				}
				else {
					_sql.Append("\t,");
				}
				_sql.Append(field + "\n");
				_Separator = false;
			}
			_sql.Append(")\nvalues (\n");
			_Separator = true;
			foreach (var field in writableFields.FieldNames) {
				if (_Separator) {
					_sql.Append("\t @");
				}
				else {
					_sql.Append("\t,@");
				}
				_sql.Append(field + "\n");
				_Separator = false;
			}
			// scope_identity() returns the identity value generated by this insert in the same
			// scope, so the statement yields the new row's key as its scalar result.
			_sql.Append(")\nselect scope_identity() ");

			_dbCommand.CommandText = _sql.ToString();
			foreach (string fieldName in writableFields.FieldNames) {
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so the placeholder date
				// becomes SQL NULL. Every other value is sent as stored.
				if ((fields[fieldName] is DateTime) && (DateTime)fields[fieldName] == Defaults.NullDate) {
					_dbCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				} else {
					_dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
			}

			if (_dbConn == null)
			{
				throw new EvolutionDatabaseException("Record (_btblJrBatchLines) cannot be inserted: database connection has not been initialised.");
			}
			if (_dbConn.State == ConnectionState.Closed) {
				_dbConn.Open();
			}
			if ((DatabaseContext.DBTransaction != null))
			{
				_dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			_dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// ExecuteScalar returns the scope_identity() value. Convert.ToInt32 turns it into an
			// int before it is written straight into rawFields under the key column.
			rawFields[IDBATCHLINES] = Convert.ToInt32(_dbCommand.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblJrBatchLines");

			// Check if there are any fields to Update
			if (modifiedFields.Count == 0)
				return; // Nothing to update

			// The connection is taken from DatabaseContext.DBConnection directly, where the other
			// instance methods use dbConn.
			SqlConnection _dbConn = DatabaseContext.DBConnection;
			SqlCommand _dbCommand = new SqlCommand(string.Empty, _dbConn);
			StringBuilder _sql = new StringBuilder();

			_sql.Append("update [_btblJrBatchLines] set\n");
			var _Separator = true;
			// Only fields in modifiedFields go into the set clause, each as "name = @name". For
			// example, changing fDebit alone gives "update [_btblJrBatchLines] set\n\t fDebit =
			// @fDebit\nwhere idBatchLines = @idBatchLines".
			foreach (var field in modifiedFields.FieldNames) {
				if (_Separator) {
					_sql.Append("\t ");
				}
				else {
					_sql.Append("\t,");
				}
				_sql.Append(field + " = @" + field + "\n");
				_Separator = false;
			}
			_sql.Append("where ");
			_sql.Append("idBatchLines = @idBatchLines\n");

		_dbCommand.CommandText = _sql.ToString();
		foreach (string fieldName in modifiedFields.FieldNames) {
				// The same Defaults.NullDate to DBNull mapping as Insert, so clearing a date
				// writes NULL.
				if ((fields[fieldName] is DateTime) && (DateTime)fields[fieldName] == Defaults.NullDate) {
					_dbCommand.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				} else {
					_dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
				}
		}
		// The key value comes from the current fields, so it must already hold a loaded or
		// inserted key for the update to find its row.
		_dbCommand.Parameters.AddWithValue("@idBatchLines", fields[IDBATCHLINES]);

			if ((DatabaseContext.DBTransaction != null))
			{
				_dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			_dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (_dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (_dbConn.State == ConnectionState.Closed) {
				_dbConn.Open();
			}

			// When Defaults.OutputSqlToStream is set, the finished command is handed to
			// Defaults.AddCommandToStream and not executed, so no row-count check happens.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(_dbCommand);
				return;
			}

            // Zero affected rows means no row had this key, and that is raised as an exception
            // rather than ignored.
            if( _dbCommand.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}

		[DebuggerStepThrough]
		public void Delete()
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJrBatchLines");

			SqlConnection _dbConn = dbConn;
			SqlCommand _dbCommand = new SqlCommand(string.Empty, _dbConn);
			StringBuilder _sql = new StringBuilder();


			// Every name in readOnlyFields is ANDed into the where clause, each as "name = @name".
			// With only the key there this becomes "delete from [_btblJrBatchLines] where
			// idBatchLines = @idBatchLines".
			_sql.Append("delete from [_btblJrBatchLines] where ");
			var _Separator = true;
			foreach (var field in readOnlyFields.FieldNames) {
				if (_Separator == false) {
					_sql.Append("\n\t and ");
				}
				_sql.Append(field + " = @" + field + "\n");
				_Separator = false;
			}

			_dbCommand.CommandText = _sql.ToString();
			// Unlike Insert and Update, these values are sent without mapping Defaults.NullDate to
			// DBNull.
			foreach (string fieldName in readOnlyFields.FieldNames) {
				_dbCommand.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (_dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (_dbConn.State == ConnectionState.Closed) {
				_dbConn.Open();
			}
			if ((DatabaseContext.DBTransaction != null))
			{
				_dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			_dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// As in Update, streaming mode records the command and returns without deleting
			// anything.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(_dbCommand);
				return;
			}

			// A delete that affects no rows throws, so deleting the same record twice fails on the
			// second call.
			if (_dbCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		// '# =========== STATIC DELETE FUNCTION ===========
		[DebuggerStepThrough]
		public static void Delete(int idBatchLines)
		{

			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJrBatchLines");

			SqlConnection _dbConn = dbConn;
			SqlCommand _dbCommand = new SqlCommand(string.Empty, _dbConn);
			// Deletes by key alone without loading the record first. The key is passed as a
			// parameter rather than formatted into the text.
			_dbCommand.CommandText = @"delete from [_btblJrBatchLines] 
				where idBatchLines = @idBatchLines ";

			_dbCommand.Parameters.AddWithValue("@idBatchLines", idBatchLines);

			if (_dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (_dbConn.State == ConnectionState.Closed) {
				_dbConn.Open();
			}
			if ((DatabaseContext.DBTransaction != null))
			{
				_dbCommand.Transaction = DatabaseContext.DBTransaction;
			}
			_dbCommand.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Streaming mode returns before execution, so the zero-row check below applies only
			// when the delete actually runs.
			if (Defaults.OutputSqlToStream) {
				Defaults.AddCommandToStream(_dbCommand);
				return;
			}

			if (_dbCommand.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		// '# ========== PROPERTIES ===========

		public int idBatchLines {
			// The key is held in readOnlyFields, the collection Delete() uses for its where
			// clause, while Insert writes the generated key through rawFields.
			get {
				return (int)readOnlyFields[IDBATCHLINES];
			}
			set {
				readOnlyFields[IDBATCHLINES] = value;
			}
		}

		public int iBatchesID {
			get {
				return (int)fields[IBATCHESID];
			}
			set {
				fields[IBATCHESID] = value;
			}
		}

		public DateTime dTxDate {
			get {
				// A DBNull stored in the field is reported as Defaults.NullDate, so callers always
				// get a DateTime. When saved, that value is turned back into DBNull.
				if (fields[DTXDATE] == DBNull.Value) {
					return Defaults.NullDate;
				}
				return (DateTime)fields[DTXDATE];
			}
			set {
				fields[DTXDATE] = value;
			}
		}

		public int iAccountID {
			get {
				return (int)fields[IACCOUNTID];
			}
			set {
				fields[IACCOUNTID] = value;
			}
		}

		public string cDescription {
			get {
				return (string)fields[CDESCRIPTION];
			}
			set {
				// Null is stored as an empty string. Text longer than 100 characters throws before
				// the assignment, so the field keeps its previous value.
				if (value == null) {
					value = string.Empty;
				}
				else if (value.Length > 100) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_btblJrBatchLines' accepts a maximum character length of 100.");
				}
				fields[CDESCRIPTION] = value;
			}
		}

		public string cReference {
			get {
				return (string)fields[CREFERENCE];
			}
			set {
				// Same rule as cDescription with a limit of 50. For example, a 51-character value
				// throws and a null becomes an empty string.
				if (value == null) {
					value = string.Empty;
				}
				else if (value.Length > 50) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference' in table '_btblJrBatchLines' accepts a maximum character length of 50.");
				}
				fields[CREFERENCE] = value;
			}
		}

		public double fDebit {
			get {
				return (double)fields[FDEBIT];
			}
			set {
				fields[FDEBIT] = value;
			}
		}

		public double fCredit {
			get {
				return (double)fields[FCREDIT];
			}
			set {
				fields[FCREDIT] = value;
			}
		}

		public double fTaxAmount {
			get {
				return (double)fields[FTAXAMOUNT];
			}
			set {
				fields[FTAXAMOUNT] = value;
			}
		}

		public int iTaxTypeID {
			get {
				return (int)fields[ITAXTYPEID];
			}
			set {
				fields[ITAXTYPEID] = value;
			}
		}

		public int iTaxAccountID {
			get {
				return (int)fields[ITAXACCOUNTID];
			}
			set {
				fields[ITAXACCOUNTID] = value;
			}
		}

		public int iProjectID {
			get {
				return (int)fields[IPROJECTID];
			}
			set {
				fields[IPROJECTID] = value;
			}
		}

		public bool bAccrual {
			get {
				return (bool)fields[BACCRUAL];
			}
			set {
				fields[BACCRUAL] = value;
			}
		}

		public int iFCAccCurrencyID {
			get {
				return (int)fields[IFCACCCURRENCYID];
			}
			set {
				fields[IFCACCCURRENCYID] = value;
			}
		}

		public double fExchangeRate {
			get {
				return (double)fields[FEXCHANGERATE];
			}
			set {
				fields[FEXCHANGERATE] = value;
			}
		}

		public double fDebitForeign {
			get {
				return (double)fields[FDEBITFOREIGN];
			}
			set {
				fields[FDEBITFOREIGN] = value;
			}
		}

		public double fCreditForeign {
			get {
				return (double)fields[FCREDITFOREIGN];
			}
			set {
				fields[FCREDITFOREIGN] = value;
			}
		}

		public double fTaxAmountForeign {
			get {
				return (double)fields[FTAXAMOUNTFOREIGN];
			}
			set {
				fields[FTAXAMOUNTFOREIGN] = value;
			}
		}

		public object xAttribute {
			get {
				return fields[XATTRIBUTE];
			}
			set {
				fields[XATTRIBUTE] = value;
			}
		}

		public int _btblJrBatchLines_iBranchID {
			get {
				return (int)fields[_BTBLJRBATCHLINES_IBRANCHID];
			}
			set {
				fields[_BTBLJRBATCHLINES_IBRANCHID] = value;
			}
		}

		/// <summary>
		/// Exposed read-only here, with DBNull mapped to Defaults.NullDate as in dTxDate.
		/// </summary>
		public DateTime _btblJrBatchLines_dCreatedDate {
			get {
				if (fields[_BTBLJRBATCHLINES_DCREATEDDATE] == DBNull.Value) {
					return Defaults.NullDate;
				}
				return (DateTime)fields[_BTBLJRBATCHLINES_DCREATEDDATE];
			}
		}

		public DateTime _btblJrBatchLines_dModifiedDate {
			get {
				if (fields[_BTBLJRBATCHLINES_DMODIFIEDDATE] == DBNull.Value) {
					return Defaults.NullDate;
				}
				return (DateTime)fields[_BTBLJRBATCHLINES_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created and modified branch and agent IDs have getters only, so this class gives no
		/// way to set them through properties.
		/// </summary>
		public int _btblJrBatchLines_iCreatedBranchID {
			get {
				return (int)fields[_BTBLJRBATCHLINES_ICREATEDBRANCHID];
			}
		}

		public int _btblJrBatchLines_iModifiedBranchID {
			get {
				return (int)fields[_BTBLJRBATCHLINES_IMODIFIEDBRANCHID];
			}
		}

		public int _btblJrBatchLines_iCreatedAgentID {
			get {
				return (int)fields[_BTBLJRBATCHLINES_ICREATEDAGENTID];
			}
		}

		public int _btblJrBatchLines_iModifiedAgentID {
			get {
				return (int)fields[_BTBLJRBATCHLINES_IMODIFIEDAGENTID];
			}
		}

		public int iMajorIndustryCodeID {
			get {
				return (int)fields[IMAJORINDUSTRYCODEID];
			}
			set {
				fields[IMAJORINDUSTRYCODEID] = value;
			}
		}

		public string cTaxCompanyName {
			get {
				return (string)fields[CTAXCOMPANYNAME];
			}
			set {
				if (value == null) {
					value = string.Empty;
				}
				else if (value.Length > 150) {
					// Limit is 150 characters; null again becomes an empty string.
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyName' in table '_btblJrBatchLines' accepts a maximum character length of 150.");
				}
				fields[CTAXCOMPANYNAME] = value;
			}
		}

		public string cTaxCompanyRegistration {
			get {
				return (string)fields[CTAXCOMPANYREGISTRATION];
			}
			set {
				if (value == null) {
					value = string.Empty;
				}
				else if (value.Length > 50) {
					// Limit is 50 characters, the same as cReference and cTaxRegistration.
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyRegistration' in table '_btblJrBatchLines' accepts a maximum character length of 50.");
				}
				fields[CTAXCOMPANYREGISTRATION] = value;
			}
		}

		public string cTaxRegistration {
			get {
				return (string)fields[CTAXREGISTRATION];
			}
			set {
				if (value == null) {
					value = string.Empty;
				}
				else if (value.Length > 50) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxRegistration' in table '_btblJrBatchLines' accepts a maximum character length of 50.");
				}
				fields[CTAXREGISTRATION] = value;
			}
		}

		#region ICloneable Members
		public override object Clone()
		{
			// MemberwiseClone copies references, so without the next line the copy and this object
			// would hold the same field manager.
			DBJrBatchLines _newObject = this.MemberwiseClone() as DBJrBatchLines;
			// The copy gets its own cloned manager, and mapFieldManager is then called on the
			// copy. That call comes after the new manager is assigned, so it works against the
			// copy's own manager.
			_newObject.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			_newObject.mapFieldManager();
			return _newObject;
		}

		#endregion
	}
}
