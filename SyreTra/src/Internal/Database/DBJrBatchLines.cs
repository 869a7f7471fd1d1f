/*
 * Maps one row of the _btblJrBatchLines table onto an in-memory field set and moves it to and from
 * SQL Server over the shared connection held by RecordWrapperBase. The constructor declares every
 * column with a default, and the typed properties read and write those values. Get loads the
 * fields from a reader, Insert sends the writable fields and stores the new identity, Update sends
 * only the modified fields keyed on idBatchLines, and Delete matches on the read-only fields.
 * Every command joins DatabaseContext.DBTransaction when one is open. Defaults.NullDate stands for
 * a database NULL date in both directions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Auto-generated wrapper class for database table dbo._btblJrBatchLines
	/// </summary>
	internal class DBJrBatchLines : RecordWrapperBase, ICacheable
	{
		
		/// <summary>
		/// DB table name constant
		/// </summary>
		public const string TABLENAME = "_btblJrBatchLines";

		/// <summary>
		/// Named constant that refers to the database field:  idBatchLines
		/// </summary>
		public const string IDBATCHLINES = "idBatchLines";

		
		/// <summary>
		/// Named constant that refers to the database field:  iBatchesID
		/// </summary>
		public const string IBATCHESID = "iBatchesID";

		
		/// <summary>
		/// Named constant that refers to the database field:  dTxDate
		/// </summary>
		public const string DTXDATE = "dTxDate";

		
		/// <summary>
		/// Named constant that refers to the database field:  iAccountID
		/// </summary>
		public const string IACCOUNTID = "iAccountID";

		
		/// <summary>
		/// Named constant that refers to the database field:  cDescription
		/// </summary>
		public const string CDESCRIPTION = "cDescription";

		
		/// <summary>
		/// Named constant that refers to the database field:  cReference
		/// </summary>
		public const string CREFERENCE = "cReference";

		
		/// <summary>
		/// Named constant that refers to the database field:  fDebit
		/// </summary>
		public const string FDEBIT = "fDebit";

		
		/// <summary>
		/// Named constant that refers to the database field:  fCredit
		/// </summary>
		public const string FCREDIT = "fCredit";

		
		/// <summary>
		/// Named constant that refers to the database field:  fTaxAmount
		/// </summary>
		public const string FTAXAMOUNT = "fTaxAmount";

		
		/// <summary>
		/// Named constant that refers to the database field:  iTaxTypeID
		/// </summary>
		public const string ITAXTYPEID = "iTaxTypeID";

		
		/// <summary>
		/// Named constant that refers to the database field:  iTaxAccountID
		/// </summary>
		public const string ITAXACCOUNTID = "iTaxAccountID";

		
		/// <summary>
		/// Named constant that refers to the database field:  iProjectID
		/// </summary>
		public const string IPROJECTID = "iProjectID";

		
		/// <summary>
		/// Named constant that refers to the database field:  bAccrual
		/// </summary>
		public const string BACCRUAL = "bAccrual";

		
		/// <summary>
		/// Named constant that refers to the database field:  iFCAccCurrencyID
		/// </summary>
		public const string IFCACCCURRENCYID = "iFCAccCurrencyID";

		
		/// <summary>
		/// Named constant that refers to the database field:  fExchangeRate
		/// </summary>
		public const string FEXCHANGERATE = "fExchangeRate";

		
		/// <summary>
		/// Named constant that refers to the database field:  fDebitForeign
		/// </summary>
		public const string FDEBITFOREIGN = "fDebitForeign";

		
		/// <summary>
		/// Named constant that refers to the database field:  fCreditForeign
		/// </summary>
		public const string FCREDITFOREIGN = "fCreditForeign";

		
		/// <summary>
		/// Named constant that refers to the database field:  fTaxAmountForeign
		/// </summary>
		public const string FTAXAMOUNTFOREIGN = "fTaxAmountForeign";

		
		/// <summary>
		/// Named constant that refers to the database field:  xAttribute
		/// </summary>
		public const string XATTRIBUTE = "xAttribute";

		
		/// <summary>
		/// Named constant that refers to the database field:  _btblJrBatchLines_iBranchID
		/// </summary>
		public const string _BTBLJRBATCHLINES_IBRANCHID = "_btblJrBatchLines_iBranchID";

		
		/// <summary>
		/// Named constant that refers to the database field:  _btblJrBatchLines_dCreatedDate
		/// </summary>
		public const string _BTBLJRBATCHLINES_DCREATEDDATE = "_btblJrBatchLines_dCreatedDate";

		
		/// <summary>
		/// Named constant that refers to the database field:  _btblJrBatchLines_dModifiedDate
		/// </summary>
		public const string _BTBLJRBATCHLINES_DMODIFIEDDATE = "_btblJrBatchLines_dModifiedDate";

		
		/// <summary>
		/// Named constant that refers to the database field:  _btblJrBatchLines_iCreatedBranchID
		/// </summary>
		public const string _BTBLJRBATCHLINES_ICREATEDBRANCHID = "_btblJrBatchLines_iCreatedBranchID";

		
		/// <summary>
		/// Named constant that refers to the database field:  _btblJrBatchLines_iModifiedBranchID
		/// </summary>
		public const string _BTBLJRBATCHLINES_IMODIFIEDBRANCHID = "_btblJrBatchLines_iModifiedBranchID";

		
		/// <summary>
		/// Named constant that refers to the database field:  _btblJrBatchLines_iCreatedAgentID
		/// </summary>
		public const string _BTBLJRBATCHLINES_ICREATEDAGENTID = "_btblJrBatchLines_iCreatedAgentID";

		
		/// <summary>
		/// Named constant that refers to the database field:  _btblJrBatchLines_iModifiedAgentID
		/// </summary>
		public const string _BTBLJRBATCHLINES_IMODIFIEDAGENTID = "_btblJrBatchLines_iModifiedAgentID";

		
		/// <summary>
		/// Named constant that refers to the database field:  iMajorIndustryCodeID
		/// </summary>
		public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";

		
		/// <summary>
		/// Named constant that refers to the database field:  cTaxCompanyName
		/// </summary>
		public const string CTAXCOMPANYNAME = "cTaxCompanyName";

		
		/// <summary>
		/// Named constant that refers to the database field:  cTaxCompanyRegistration
		/// </summary>
		public const string CTAXCOMPANYREGISTRATION = "cTaxCompanyRegistration";

		
		/// <summary>
		/// Named constant that refers to the database field:  cTaxRegistration
		/// </summary>
		public const string CTAXREGISTRATION = "cTaxRegistration";

		#region Instantiation
		/// <summary>
		/// Creates an unsaved record. Every column starts at its default: zero IDs and amounts,
		/// empty strings, a false accrual flag and Defaults.NullDate for dates, until properties
		/// are set or Get overwrites them.
		/// </summary>
		public DBJrBatchLines() 
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JrBatchLines");
			
			// Set up fields
			fieldManager.Declare(IDBATCHLINES, (int)0);
			fieldManager.Declare(IBATCHESID, (int)0);
			// Dates default to Defaults.NullDate, not DBNull. Insert and Update send that value as
			// DBNull, and the date getters turn DBNull back into NullDate, so callers only ever
			// handle DateTime values.
			fieldManager.Declare(DTXDATE, Defaults.NullDate);
			fieldManager.Declare(IACCOUNTID, (int)0);
			// Text columns start as String.Empty, which is also what the string setters store when
			// given null.
			fieldManager.Declare(CDESCRIPTION, String.Empty);
			fieldManager.Declare(CREFERENCE, String.Empty);
			fieldManager.Declare(FDEBIT, (double)0);
			fieldManager.Declare(FCREDIT, (double)0);
			fieldManager.Declare(FTAXAMOUNT, (double)0);
			fieldManager.Declare(ITAXTYPEID, (int)0);
			fieldManager.Declare(ITAXACCOUNTID, (int)0);
			fieldManager.Declare(IPROJECTID, (int)0);
			fieldManager.Declare(BACCRUAL, (bool)false);
			fieldManager.Declare(IFCACCCURRENCYID, (int)0);
			fieldManager.Declare(FEXCHANGERATE, (double)0);
			fieldManager.Declare(FDEBITFOREIGN, (double)0);
			fieldManager.Declare(FCREDITFOREIGN, (double)0);
			fieldManager.Declare(FTAXAMOUNTFOREIGN, (double)0);
			// xAttribute is the only column declared with a null default; its property passes the
			// value through untyped.
			fieldManager.Declare(XATTRIBUTE, null);
			fieldManager.Declare(_BTBLJRBATCHLINES_IBRANCHID, (int)0);
			fieldManager.Declare(_BTBLJRBATCHLINES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLJRBATCHLINES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLJRBATCHLINES_ICREATEDBRANCHID, (int)0);
			fieldManager.Declare(_BTBLJRBATCHLINES_IMODIFIEDBRANCHID, (int)0);
			fieldManager.Declare(_BTBLJRBATCHLINES_ICREATEDAGENTID, (int)0);
			fieldManager.Declare(_BTBLJRBATCHLINES_IMODIFIEDAGENTID, (int)0);
			fieldManager.Declare(IMAJORINDUSTRYCODEID, (int)0);
			fieldManager.Declare(CTAXCOMPANYNAME, String.Empty);
			fieldManager.Declare(CTAXCOMPANYREGISTRATION, String.Empty);
			fieldManager.Declare(CTAXREGISTRATION, String.Empty);
			// idBatchLines is declared a second time, after every other column, with an extra true
			// argument. The key property and Delete() both work through readOnlyFields rather than
			// fields.
			fieldManager.Declare(IDBATCHLINES, (int)0, true);

			// Setup table name
			tableName = TABLENAME;
			
			// Set branch id field
			branchIDFieldName = _BTBLJRBATCHLINES_IBRANCHID;
		}
		
		/// <summary>
		/// To create a new record, simply instantiate an object of this wrapper class.
		/// To access an existing record, use
		/// DBJrBatchLines.GetRecord(...)
		/// </summary>
		public static DBJrBatchLines GetRecord(int idBatchLines)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JrBatchLines from PK");
			
			// Zero is the default key of an unsaved record, so it is rejected before any query;
			// GetRecord(0) throws instead of searching for idBatchLines = 0.
			if (idBatchLines==0)
				throw new EvolutionDatabaseException("Cannot instantiate JrBatchLines with idBatchLines == 0");
			
			// Loads by key into a freshly built instance, so the caller gets either a loaded
			// record or the not-found exception raised by Get(string).
			DBJrBatchLines jrbatchlines = new DBJrBatchLines();
			jrbatchlines.Get(idBatchLines);
			return jrbatchlines;
		}
		#endregion

		#region Database Functions
		public override void Get(int idBatchLines)
		{
			// Construct pk criteria
			string criteria = null;
			// Builds the key filter as text: idBatchLines 42 gives "idBatchLines = 42" wrapped in
			// the newlines and tabs of the verbatim string. Get(string) appends it after "where ",
			// and its not-found message trims that whitespace.
			criteria = String.Format(@"
				idBatchLines = {0} 
			", idBatchLines);
			
			// Get
			Get(criteria);
		}  
		
		
		/// <summary>
		/// Reads the first row matching a caller-supplied SQL condition into this object's fields.
		/// The condition is appended verbatim after "where ", so it must be a complete boolean
		/// expression over this table's columns. A null or empty condition throws before the
		/// connection is opened.
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblJrBatchLines");
			
			// The connection is shared across records; it is opened here on demand and left open,
			// so later commands reuse it.
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("select top 1 * from [_btblJrBatchLines] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _btblJrBatchLines record without criteria");
			// Criteria "iBatchesID = 7 and iAccountID = 3" gives "select top 1 * from
			// [_btblJrBatchLines] where iBatchesID = 7 and iAccountID = 3". With several matches
			// and no order by, the server decides which row comes back.
			cmd.CommandText += criteria; 

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_btblJrBatchLines) cannot be retrieved: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// SqlClient rejects a command on a connection with a pending transaction unless the
			// command carries that transaction, so every command here attaches
			// DatabaseContext.DBTransaction when it exists.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// SingleRow tells the provider only one row is wanted, matching the top 1 in the query
			// text.
			SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
			
			// A SqlConnection without multiple active result sets allows one open reader at a
			// time. The reader is therefore closed before throwing, or the next command on the
			// shared connection would fail.
			if (!rdr.HasRows)
			{ 	
				rdr.Close(); 
				// The trimmed criteria goes into the message, e.g. "JrBatchLines record with
				// 'idBatchLines = 42' was not found."
				throw new EvolutionDatabaseException("JrBatchLines record with '{0}' was not found.", criteria.Trim()); 
			}

			try 
			{ 
				rdr.Read();
				// Read must come first to position the reader on the single row that readFields
				// consumes. The finally block closes the reader even if readFields throws.
				readFields(rdr);
			}
			finally 
			{ 
				rdr.Close();
			}
		}
		[DebuggerStepThrough()]
		public static int GetID(string criteria)
		{
			// Shortcut with no joins and no ordering. String.Empty is passed rather than null
			// because the full overload reads .Length on each argument.
			return GetID(String.Empty, criteria, String.Empty);
		}
		
		/// <summary>
		/// Returns the idBatchLines of the first row matching the optional joins, filter and order,
		/// or -1 when nothing matches. The table is aliased core, so joins and filters can qualify
		/// columns as core.column. joins is inserted as-is after the alias, so it must begin with a
		/// join keyword. None of the three arguments may be null.
		/// </summary>
		[DebuggerStepThrough()]
		public static int GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJrBatchLines");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			// Joins "", filters "iBatchesID = 7" and order "idBatchLines desc" give "select top 1
			// idBatchLines from [_btblJrBatchLines] core  where iBatchesID = 7 order by
			// idBatchLines desc", the highest line ID in batch 7.
			SqlCommand cmd = new SqlCommand("select top 1 idBatchLines" + " from [_btblJrBatchLines] core " +
				joins + ((filters.Length > 0)? " where " + filters: String.Empty) + 
				((order.Length > 0)? " order by " + order : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object ret = null;
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// ExecuteScalar yields null when the query returns no row, which becomes -1 below; a
			// found value is unboxed straight to int.
			ret = cmd.ExecuteScalar();
			if (ret == null)
				return -1;
			return (int)ret;
		}
		
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters)
		{
			// Same as the three-argument List with no order by clause, so rows come back in
			// whatever order the server returns.
			return List(joins, filters, String.Empty); 
		}
		
		/// <summary>
		/// Returns every column of all matching rows as a DataTable. It assembles the core alias,
		/// where and order by the same way GetID does, and an empty filter lists the whole table.
		/// </summary>
		[DebuggerStepThrough()]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblJrBatchLines");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("select * from [_btblJrBatchLines] core " +
				joins + ((filters.Length > 0)? " where " + filters: String.Empty) + 
				((order.Length > 0)? " order by " + order : String.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adap = new SqlDataAdapter();
			DataTable rec = new DataTable();

			adap.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// Fill opens a closed connection itself and closes it again afterwards. Unlike the
			// other methods, this one leaves the shared connection closed if it found it closed.
			adap.Fill(rec);
			return rec;
		}
		
		/// <summary>
		/// Writes this object as a new row from the writable fields. It then stores the identity
		/// the server generates in rawFields under idBatchLines.
		/// </summary>
		[DebuggerStepThrough()]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJrBatchLines");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("insert into [_btblJrBatchLines] (\n");
			bool first = true;
			// The column list and the values list walk writableFields.FieldNames in the same
			// order, so the n-th column always lines up with the n-th parameter. first suppresses
			// the comma before the first entry.
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (first) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(fieldName + "\n");
				first = false;
			}
			sql.Append(")\nvalues (\n");
			// Resetting first restarts the comma logic for the values list.
			first = true;
			foreach(string fieldName in writableFields.FieldNames)
			{
				if (first) sql.Append("\t @");
				else sql.Append("\t,@");
				sql.Append(fieldName + "\n");
				first = false;
			}
			// With writable fields iBatchesID and fDebit the text becomes "insert into
			// [_btblJrBatchLines] (\n\t iBatchesID\n\t,fDebit\n)\nvalues (\n\t
			// @iBatchesID\n\t,@fDebit\n)\nselect scope_identity() ". The batch's scalar result is
			// the identity just created in this scope.
			sql.Append(")\nselect scope_identity() ");

			cmd.CommandText = sql.ToString();
			foreach(string fieldName in writableFields.FieldNames)
			{
				// Values come from fields, with Defaults.NullDate sent as DBNull so an unset date
				// is stored as NULL rather than as that placeholder date.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) 
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record (_btblJrBatchLines) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				
			// scope_identity() returns a decimal, so Convert.ToInt32 is used here instead of a
			// direct cast.
			rawFields[IDBATCHLINES] = Convert.ToInt32(cmd.ExecuteScalar());
		}  
		
		[DebuggerStepThrough()]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblJrBatchLines");
			
			// With nothing modified, no command is built or sent and no row-count check happens.
			if (modifiedFields.Count == 0)
				return;
			
			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("update [_btblJrBatchLines] set\n");
			bool first = true;
			// Only modified columns appear in the set list: a changed fDebit and cReference give
			// "update [_btblJrBatchLines] set\n\t fDebit = @fDebit\n\t,cReference =
			// @cReference\nwhere idBatchLines = @idBatchLines\n".
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (first) sql.Append("\t ");
				else sql.Append("\t,");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			sql.Append("where ");
			sql.Append("idBatchLines = @idBatchLines\n");
			cmd.CommandText = sql.ToString();
			foreach(string fieldName in modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) 
					cmd.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			// The key parameter is added after the loop and always supplied, because the where
			// clause always names @idBatchLines.
			cmd.Parameters.AddWithValue("@idBatchLines", fields[IDBATCHLINES]);
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			// When Defaults.OutputSqlToStream is set, the command goes to
			// Defaults.AddCommandToStream and is not executed here, so the zero-rows check is
			// skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				// Zero affected rows means no row had this idBatchLines when the update ran. That
				// case is raised as an exception rather than ignored.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		/// <summary>
		/// Deletes the row this object represents, matching every read-only field joined with
		/// "and". The object keeps its values afterwards.
		/// </summary>
		[DebuggerStepThrough()]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJrBatchLines");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			StringBuilder sql = new StringBuilder();

			sql.Append("delete from [_btblJrBatchLines] where ");
			bool first = true;
			// If readOnlyFields holds only idBatchLines, the text is "delete from
			// [_btblJrBatchLines] where idBatchLines = @idBatchLines\n". A second read-only field
			// would add "\n\t and " before its own condition.
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				if (!first) sql.Append("\n\t and ");
				sql.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			cmd.CommandText = sql.ToString();
			foreach(string fieldName in readOnlyFields.FieldNames)
			{
				// Parameter values are taken from fields under the same names used in the where
				// clause.
				cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, stream output replaces execution and skips the zero-rows check.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				// Zero rows means the row was already gone, which is raised as an error, so
				// calling Delete twice on the same object throws the second time.
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		
		
		/// <summary>
		/// Deletes by key without loading the row first. The ID travels as a parameter, and an ID
		/// with no matching row throws the same "No records affected" error.
		/// </summary>
		[DebuggerStepThrough()]
		public static void Delete(int idBatchLines)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJrBatchLines");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			// Setup
			cmd.CommandText = @"delete from [_btblJrBatchLines] 
				where idBatchLines = @idBatchLines ";
			cmd.Parameters.AddWithValue("@idBatchLines", idBatchLines);
			
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed)
				conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
			{
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}

		}		
		#endregion
		
		#region Convenience properties
		/// <summary>
		/// The key lives in readOnlyFields, the collection Delete() builds its filter from; the
		/// setter writes there as well.
		/// </summary>
		public int idBatchLines
		{  
			get 
			{
				return (int)readOnlyFields[IDBATCHLINES];
			}
			set
			{
				readOnlyFields[IDBATCHLINES] = value;
			}
		}
		
		
		/// <summary>
		/// The int, double and bool getters unbox the stored value directly with no DBNull mapping,
		/// so a DBNull stored there would raise InvalidCastException.
		/// </summary>
		public int iBatchesID
		{  
			get 
			{
				return (int)fields[IBATCHESID];
			}
			set
			{
				fields[IBATCHESID] = value;
			}
		}
		
		
		/// <summary>
		/// DBNull read from the database comes back as Defaults.NullDate, the reverse of what
		/// Insert and Update do when sending.
		/// </summary>
		public DateTime dTxDate
		{  
			get 
			{
				if (fields[DTXDATE]==DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[DTXDATE];
			}
			set
			{
				fields[DTXDATE] = value;
			}
		}
		
		
		public int iAccountID
		{  
			get 
			{
				return (int)fields[IACCOUNTID];
			}
			set
			{
				fields[IACCOUNTID] = value;
			}
		}
		
		
		public string cDescription
		{  
			get 
			{
				return (string)fields[CDESCRIPTION];
			}
			set
			{
				// Null is stored as String.Empty, so a null passed here reads back as an empty
				// string.
				if (value == null)
				{
					fields[CDESCRIPTION] = String.Empty;
					return;
				}
				// Strings much conform to database column width
				if (value.Length > 100)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_btblJrBatchLines' accepts a maximum character length of 100.");
				// Reaching this line means at most 100 characters. A 100-character description is
				// stored; a 101-character one throws above and leaves the previous value in place.
				fields[CDESCRIPTION] = value;
			}
		}
		
		
		public string cReference
		{  
			get 
			{
				return (string)fields[CREFERENCE];
			}
			set
			{
				if (value == null)
				{
					fields[CREFERENCE] = String.Empty;
					return;
				}
				// Strings much conform to database column width
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference' in table '_btblJrBatchLines' accepts a maximum character length of 50.");
				// The limit here is 50: a 50-character reference is stored, and 51 throws with the
				// old value kept.
				fields[CREFERENCE] = value;
			}
		}
		
		
		public double fDebit
		{  
			get 
			{
				return (double)fields[FDEBIT];
			}
			set
			{
				fields[FDEBIT] = value;
			}
		}
		
		
		public double fCredit
		{  
			get 
			{
				return (double)fields[FCREDIT];
			}
			set
			{
				fields[FCREDIT] = value;
			}
		}
		
		
		public double fTaxAmount
		{  
			get 
			{
				return (double)fields[FTAXAMOUNT];
			}
			set
			{
				fields[FTAXAMOUNT] = value;
			}
		}
		
		
		public int iTaxTypeID
		{  
			get 
			{
				return (int)fields[ITAXTYPEID];
			}
			set
			{
				fields[ITAXTYPEID] = value;
			}
		}
		
		
		public int iTaxAccountID
		{  
			get 
			{
				return (int)fields[ITAXACCOUNTID];
			}
			set
			{
				fields[ITAXACCOUNTID] = value;
			}
		}
		
		
		public int iProjectID
		{  
			get 
			{
				return (int)fields[IPROJECTID];
			}
			set
			{
				fields[IPROJECTID] = value;
			}
		}
		
		
		public bool bAccrual
		{  
			get 
			{
				return (bool)fields[BACCRUAL];
			}
			set
			{
				fields[BACCRUAL] = value;
			}
		}
		
		
		public int iFCAccCurrencyID
		{  
			get 
			{
				return (int)fields[IFCACCCURRENCYID];
			}
			set
			{
				fields[IFCACCCURRENCYID] = value;
			}
		}
		
		
		public double fExchangeRate
		{  
			get 
			{
				return (double)fields[FEXCHANGERATE];
			}
			set
			{
				fields[FEXCHANGERATE] = value;
			}
		}
		
		
		public double fDebitForeign
		{  
			get 
			{
				return (double)fields[FDEBITFOREIGN];
			}
			set
			{
				fields[FDEBITFOREIGN] = value;
			}
		}
		
		
		public double fCreditForeign
		{  
			get 
			{
				return (double)fields[FCREDITFOREIGN];
			}
			set
			{
				fields[FCREDITFOREIGN] = value;
			}
		}
		
		
		public double fTaxAmountForeign
		{  
			get 
			{
				return (double)fields[FTAXAMOUNTFOREIGN];
			}
			set
			{
				fields[FTAXAMOUNTFOREIGN] = value;
			}
		}
		
		
		/// <summary>
		/// The value is passed through as an object with no conversion or null mapping, so callers
		/// must handle whatever the column holds.
		/// </summary>
		public object xAttribute
		{  
			get 
			{
				return fields[XATTRIBUTE];
			}
			set
			{
				fields[XATTRIBUTE] = value;
			}
		}
		
		
		public int _btblJrBatchLines_iBranchID
		{  
			get 
			{
				return (int)fields[_BTBLJRBATCHLINES_IBRANCHID];
			}
			set
			{
				fields[_BTBLJRBATCHLINES_IBRANCHID] = value;
			}
		}
		
		
		/// <summary>
		/// The created and modified audit columns have getters only, so this class's properties can
		/// read them but not set them.
		/// </summary>
		public DateTime _btblJrBatchLines_dCreatedDate
		{  
			get 
			{
				if (fields[_BTBLJRBATCHLINES_DCREATEDDATE]==DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_BTBLJRBATCHLINES_DCREATEDDATE];
			}
		}
		
		
		public DateTime _btblJrBatchLines_dModifiedDate
		{  
			get 
			{
				if (fields[_BTBLJRBATCHLINES_DMODIFIEDDATE]==DBNull.Value)
					return Defaults.NullDate;
				return (DateTime)fields[_BTBLJRBATCHLINES_DMODIFIEDDATE];
			}
		}
		
		
		public int _btblJrBatchLines_iCreatedBranchID
		{  
			get 
			{
				return (int)fields[_BTBLJRBATCHLINES_ICREATEDBRANCHID];
			}
		}
		
		
		public int _btblJrBatchLines_iModifiedBranchID
		{  
			get 
			{
				return (int)fields[_BTBLJRBATCHLINES_IMODIFIEDBRANCHID];
			}
		}
		
		
		public int _btblJrBatchLines_iCreatedAgentID
		{  
			get 
			{
				return (int)fields[_BTBLJRBATCHLINES_ICREATEDAGENTID];
			}
		}
		
		
		public int _btblJrBatchLines_iModifiedAgentID
		{  
			get 
			{
				return (int)fields[_BTBLJRBATCHLINES_IMODIFIEDAGENTID];
			}
		}

		
		public int iMajorIndustryCodeID
		{  
			get 
			{
				return (int)fields[IMAJORINDUSTRYCODEID];
			}
			set
			{
				fields[IMAJORINDUSTRYCODEID] = value;
			}
		}
		
		
		public string cTaxCompanyName
		{  
			get 
			{
				return (string)fields[CTAXCOMPANYNAME];
			}
			set
			{
				if (value == null)
				{
					fields[CTAXCOMPANYNAME] = String.Empty;
					return;
				}
				// Strings much conform to database column width
				if (value.Length > 150)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyName' in table '_btblJrBatchLines' accepts a maximum character length of 150.");
				// The limit here is 150 characters; longer names throw and the stored value is
				// unchanged.
				fields[CTAXCOMPANYNAME] = value;
			}
		}
		
		
		public string cTaxCompanyRegistration
		{  
			get 
			{
				return (string)fields[CTAXCOMPANYREGISTRATION];
			}
			set
			{
				if (value == null)
				{
					fields[CTAXCOMPANYREGISTRATION] = String.Empty;
					return;
				}
				// Strings much conform to database column width
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyRegistration' in table '_btblJrBatchLines' accepts a maximum character length of 50.");
				// The limit here is 50 characters, checked after null is mapped to String.Empty.
				fields[CTAXCOMPANYREGISTRATION] = value;
			}
		}
		
		
		public string cTaxRegistration
		{  
			get 
			{
				return (string)fields[CTAXREGISTRATION];
			}
			set
			{
				if (value == null)
				{
					fields[CTAXREGISTRATION] = String.Empty;
					return;
				}
				// Strings much conform to database column width
				if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxRegistration' in table '_btblJrBatchLines' accepts a maximum character length of 50.");
				// The limit here is 50 characters, the same as cTaxCompanyRegistration.
				fields[CTAXREGISTRATION] = value;
			}
		}
		
		#endregion

		/// <summary>
		/// MemberwiseClone copies the fieldManager reference itself. Without the next two steps,
		/// the clone and the original would share one field store, and edits to either would show
		/// in both.
		/// </summary>
		public override object Clone()
		{
			DBJrBatchLines clone = MemberwiseClone() as DBJrBatchLines;
			// We have to create a new FieldCollectionManager for the clone
			clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// Re-map the field collections so that they reference the new manager
			clone.mapFieldManager();
			return clone;
		}	}
}
