/*
 * Maps one row of the _btblCbBatchLines table onto an object whose column values live in field
 * collections held by the base class. The constructor declares every column with a default of the
 * right type. Get or GetRecord fills those values from a single row, and the typed properties read
 * and check them. Insert, Update and Delete turn the field sets back into parameterised SQL. Every
 * database method uses a shared connection and joins DatabaseContext.DBTransaction when one is
 * active. Update and both deletes can pass their command to the Defaults output stream instead of
 * running it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using SyreTra;
using System.Data;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Record wrapper for the _btblCbBatchLines table.
	/// </summary>
	internal class DBCbBatchLines : RecordWrapperBase, ICacheable
	{
		// Table name
		public const string TABLENAME = "_btblCbBatchLines";

        // System Field constants
		public const string IDBATCHLINES = "idBatchLines";
		public const string IBATCHESID = "iBatchesID";
		public const string ISPLITTYPE = "iSplitType";
		public const string ISPLITGROUP = "iSplitGroup";
		public const string DTXDATE = "dTxDate";
		public const string IMODULE = "iModule";
		public const string IACCOUNTID = "iAccountID";
		public const string CDESCRIPTION = "cDescription";
		public const string CREFERENCE = "cReference";
		public const string FDEBIT = "fDebit";
		public const string FCREDIT = "fCredit";
		public const string BRECONCILE = "bReconcile";
		public const string FTAXAMOUNT = "fTaxAmount";
		public const string ITAXTYPEID = "iTaxTypeID";
		public const string ITAXACCOUNTID = "iTaxAccountID";
		public const string IPROJECTID = "iProjectID";
		public const string BPOSTDATED = "bPostDated";
		public const string FDISCPERC = "fDiscPerc";
		public const string IDISCTRCODEID = "iDiscTrCodeID";
		public const string CDISCDESC = "cDiscDesc";
		public const string IDISCTAXTYPEID = "iDiscTaxTypeID";
		public const string IDISCTAXACCID = "iDiscTaxAccID";
		public const string FDISCTAXAMOUNT = "fDiscTaxAmount";
		public const string CPAYEENAME = "cPayeeName";
		public const string BPRINTCHEQUE = "bPrintCheque";
		public const string BCHEQUEPRINTED = "bChequePrinted";
		public const string IREPID = "iRepID";
		public const string FEXCHANGERATE = "fExchangeRate";
		public const string FDEBITFOREIGN = "fDebitForeign";
		public const string FCREDITFOREIGN = "fCreditForeign";
		public const string FTAXAMOUNTFOREIGN = "fTaxAmountForeign";
		public const string FDISCTAXAMOUNTFOREIGN = "fDiscTaxAmountForeign";
		public const string ICBBATCHLINESRECONID = "iCBBatchLinesReconID";
		public const string FFCACCOUNTAMOUNT = "fFCAccountAmount";
		public const string FFCACCOUNTEXCHANGE = "fFCAccountExchange";
		public const string FFCACCOUNTDISCAMOUNT = "fFCAccountDiscAmount";
		public const string FFCACCOUNTDISCTAX = "fFCAccountDiscTax";
		public const string ISETTDISCGROUPID = "iSettDiscGroupID";
		public const string ISETTDISCPOSTARAPID = "iSettDiscPostARAPID";
		public const string CBANKREF = "cBankRef";
		public const string BISPOSTED = "bIsPosted";
		public const string IMBPROPERTYID = "iMBPropertyID";
		public const string IMBPORTIONID = "iMBPortionID";
		public const string IMBSERVICEID = "iMBServiceID";
		public const string IMBPROPERTYPORTIONSERVICEID = "iMBPropertyPortionServiceID";
		public const string BMBOVERRIDE = "bMBOverride";
		public const string IMBMETERID = "iMBMeterID";
		public const string FFCACCOUNTTAXAMOUNT = "fFCAccountTaxAmount";
		public const string XATTRIBUTE = "xAttribute";
		/// <summary>
		/// Audit and branch columns carry the table name as a prefix; the constructor names the
		/// first as the branch column for the base class.
		/// </summary>
		public const string _BTBLCBBATCHLINES_IBRANCHID = "_btblCbBatchLines_iBranchID";
		public const string _BTBLCBBATCHLINES_DCREATEDDATE = "_btblCbBatchLines_dCreatedDate";
		public const string _BTBLCBBATCHLINES_DMODIFIEDDATE = "_btblCbBatchLines_dModifiedDate";
		public const string _BTBLCBBATCHLINES_ICREATEDBRANCHID = "_btblCbBatchLines_iCreatedBranchID";
		public const string _BTBLCBBATCHLINES_IMODIFIEDBRANCHID = "_btblCbBatchLines_iModifiedBranchID";
		public const string _BTBLCBBATCHLINES_ICREATEDAGENTID = "_btblCbBatchLines_iCreatedAgentID";
		public const string _BTBLCBBATCHLINES_IMODIFIEDAGENTID = "_btblCbBatchLines_iModifiedAgentID";
		public const string SAGEPAYEXTRA1 = "SagePayExtra1";
		public const string SAGEPAYEXTRA2 = "SagePayExtra2";
		public const string SAGEPAYEXTRA3 = "SagePayExtra3";
		public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";
		public const string CTAXCOMPANYNAME = "cTaxCompanyName";
		public const string CTAXCOMPANYREGISTRATION = "cTaxCompanyRegistration";
		public const string CTAXREGISTRATION = "cTaxRegistration";

		/// <summary>
		/// Creates an unpopulated table object.
		/// Call the Get() method to populate the object.
		/// </summary>
		public DBCbBatchLines()
		{
			// The type of each default decides the boxed type that the property getters later
			// unbox. FDEBIT is declared with 0.0, so (double)fields[FDEBIT] works; declaring it
			// with 0 would store a boxed int and make that cast throw.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CbBatchLines");
            fieldManager.Declare(IDBATCHLINES, 0);
			fieldManager.Declare(IBATCHESID, 0);
			fieldManager.Declare(ISPLITTYPE, 0);
			fieldManager.Declare(ISPLITGROUP, 0);
			// Date columns start at Defaults.NullDate, which Insert and Update send as DBNull, so
			// an unset date is stored as NULL.
			fieldManager.Declare(DTXDATE, Defaults.NullDate);
			fieldManager.Declare(IMODULE, 0);
			fieldManager.Declare(IACCOUNTID, 0);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(CREFERENCE, string.Empty);
			fieldManager.Declare(FDEBIT, 0.0);
			fieldManager.Declare(FCREDIT, 0.0);
			fieldManager.Declare(BRECONCILE, false);
			fieldManager.Declare(FTAXAMOUNT, 0.0);
			fieldManager.Declare(ITAXTYPEID, 0);
			fieldManager.Declare(ITAXACCOUNTID, 0);
			fieldManager.Declare(IPROJECTID, 0);
			fieldManager.Declare(BPOSTDATED, false);
			fieldManager.Declare(FDISCPERC, 0.0);
			fieldManager.Declare(IDISCTRCODEID, 0);
			fieldManager.Declare(CDISCDESC, string.Empty);
			fieldManager.Declare(IDISCTAXTYPEID, 0);
			fieldManager.Declare(IDISCTAXACCID, 0);
			fieldManager.Declare(FDISCTAXAMOUNT, 0.0);
			fieldManager.Declare(CPAYEENAME, string.Empty);
			fieldManager.Declare(BPRINTCHEQUE, false);
			fieldManager.Declare(BCHEQUEPRINTED, false);
			fieldManager.Declare(IREPID, 0);
			fieldManager.Declare(FEXCHANGERATE, 0.0);
			fieldManager.Declare(FDEBITFOREIGN, 0.0);
			fieldManager.Declare(FCREDITFOREIGN, 0.0);
			fieldManager.Declare(FTAXAMOUNTFOREIGN, 0.0);
			fieldManager.Declare(FDISCTAXAMOUNTFOREIGN, 0.0);
			fieldManager.Declare(ICBBATCHLINESRECONID, 0);
			fieldManager.Declare(FFCACCOUNTAMOUNT, 0.0);
			fieldManager.Declare(FFCACCOUNTEXCHANGE, 0.0);
			fieldManager.Declare(FFCACCOUNTDISCAMOUNT, 0.0);
			fieldManager.Declare(FFCACCOUNTDISCTAX, 0.0);
			fieldManager.Declare(ISETTDISCGROUPID, 0);
			// Declared as a long (0L) so the value is an Int64 from the start, matching the
			// property type.
			fieldManager.Declare(ISETTDISCPOSTARAPID, 0L);
			fieldManager.Declare(CBANKREF, string.Empty);
			fieldManager.Declare(BISPOSTED, false);
			fieldManager.Declare(IMBPROPERTYID, 0);
			fieldManager.Declare(IMBPORTIONID, 0);
			fieldManager.Declare(IMBSERVICEID, 0);
			fieldManager.Declare(IMBPROPERTYPORTIONSERVICEID, 0);
			fieldManager.Declare(BMBOVERRIDE, false);
			fieldManager.Declare(IMBMETERID, 0);
			fieldManager.Declare(FFCACCOUNTTAXAMOUNT, 0.0);
			// xAttribute has no typed default; its property hands back whatever object is stored,
			// including this null.
			fieldManager.Declare(XATTRIBUTE, null);
			fieldManager.Declare(_BTBLCBBATCHLINES_IBRANCHID, 0);
			fieldManager.Declare(_BTBLCBBATCHLINES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLCBBATCHLINES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLCBBATCHLINES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLCBBATCHLINES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLCBBATCHLINES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLCBBATCHLINES_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(SAGEPAYEXTRA1, string.Empty);
			fieldManager.Declare(SAGEPAYEXTRA2, string.Empty);
			fieldManager.Declare(SAGEPAYEXTRA3, string.Empty);
			fieldManager.Declare(IMAJORINDUSTRYCODEID, 0);
			fieldManager.Declare(CTAXCOMPANYNAME, string.Empty);
			fieldManager.Declare(CTAXCOMPANYREGISTRATION, string.Empty);
			fieldManager.Declare(CTAXREGISTRATION, string.Empty);
            // The key is declared a second time with the extra flag. The idBatchLines property
            // reads it through readOnlyFields, and Delete() matches on every readOnlyFields entry,
            // so the key must be part of that set.
            fieldManager.Declare(IDBATCHLINES, 0, true);
			// tableName and branchIDFieldName are consumed by the base class rather than by any
			// method here.
			tableName = TABLENAME;
			branchIDFieldName = _BTBLCBBATCHLINES_IBRANCHID;
		}

        /// <summary>
		/// Class Factory. Helps to create a populated instance of the class.
		/// </summary>
		/// <param name="idBatchLines"> : An integer.</param>
		/// <returns>A populated instance of the class</returns>
		public static DBCbBatchLines GetRecord(int idBatchLines)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating CbBatchLines from PK");

			// A key of 0 is rejected before any database work; any other key that matches no row
			// makes Get throw, so this factory never returns an unpopulated record.
			if (idBatchLines == 0)
				throw new EvolutionDatabaseException("Cannot instantiate CbBatchLines with idBatchLines == 0");


			DBCbBatchLines record = new DBCbBatchLines();
			record.Get(idBatchLines);
			return record;
		}

        /// <summary>
		/// Get a single record from the database and load it in to this class.
		/// </summary>
		public override void Get(int idBatchLines)
		{
            // Builds the criteria text from the key and delegates. For 42 the criteria is
            // "idBatchLines = 42" wrapped in whitespace, which Get(string) trims only for its
            // not-found message.
            string search = null;

			search = string.Format(@"
				idBatchLines = {0} 
			", idBatchLines);
			Get(search);

		}

		/// <summary>
		/// Fetches and populates this class from the database using the specified criteria
		/// </summary>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblCbBatchLines");

            SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The criteria is appended after "where ", so it must be a complete SQL condition on
			// the table's columns. Any matching row may be returned because there is no order by.
			SqlCommand dbCmd = new SqlCommand("select top 1 * from [_btblCbBatchLines] where ", dbConn);
			dbCmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;
            
			// Null or empty criteria would leave the statement ending in "where ", so it is
			// refused before the text is appended.
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _btblCbBatchLines record without criteria");

			dbCmd.CommandText += criteria;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_btblCbBatchLines) cannot be retrieved: database connection has not been initialised.");
		
			// The shared connection is opened on demand and left open afterwards for the next
			// command.
			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			// ADO.NET rejects a command run on a connection that has a pending local transaction
			// unless the command is given that transaction, so every method here attaches it when
			// present.
			if (SyreTra.DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = SyreTra.DatabaseContext.DBTransaction;

			SqlDataReader dbReader = dbCmd.ExecuteReader(CommandBehavior.SingleRow);
			// The reader is closed before throwing, so the shared connection is not left holding
			// an open reader.
			if (!dbReader.HasRows)
			{
				dbReader.Close();
				throw new EvolutionDatabaseException("CbBatchLines record with '{0}' was not found.", criteria.Trim());
			}
			
			// readFields copies the row's columns into the field collections. The finally block
			// releases the reader even when that copy throws.
			try
			{
				dbReader.Read();
				readFields(dbReader);
			}

			finally
			{
				dbReader.Close();
			}

		}		

		/// <summary>
		/// Fetches the ID of the requested _btblCbBatchLines record.
		/// </summary>
		/// <param name="criteria">
		/// Criteria used to fetch the record.
		/// </param>
		[DebuggerStepThrough]
		public static int GetID(string criteria)
		{
			// Treats the whole criteria as the filter, with no joins and no ordering.
			return GetID(string.Empty, criteria, string.Empty);
		}

        /// <summary>
        /// Fetches the primary key of the requested record
        /// </summary>
        [DebuggerStepThrough]
        public static int GetID(string joins, string filters, string order)
        {
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblCbBatchLines");

            SqlConnection dbConn = RecordWrapperBase.dbConn;

			// The table is aliased "core" so that joins, filters and order can name its columns as
			// core.column. Empty filters or order drop their clause. For example, joins "",
			// filters "iBatchesID = 7" and order "idBatchLines" give "... core  where iBatchesID =
			// 7 order by idBatchLines". Null arguments fail at .Length, so callers pass
			// string.Empty instead.
			SqlCommand dbCmd = new SqlCommand("select top 1 idBatchLines from [_btblCbBatchLines] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object id = null;

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();
			
			if (SyreTra.DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = SyreTra.DatabaseContext.DBTransaction;

			// ExecuteScalar returns null when the query yields no row. That case becomes -1, which
			// cannot clash with the 0 that GetRecord forbids or with a real key.
			id = dbCmd.ExecuteScalar();
			if (id == null)
				return -1;

			return (int)id;
        }

		/// <summary>
		/// Returns a DataTable of list of records from the current table.
		/// The DataTable contains only the table of this RecordObject.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Returns a DataTable of list of records from the current table.
		/// The DataTable contains only the table of this RecordObject.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblCbBatchLines");

            SqlConnection dbConn = RecordWrapperBase.dbConn;

			// Built in the same way as the GetID query, but it returns every selected column and
			// every matching row.
			SqlCommand dbCmd = new SqlCommand("select * from [_btblCbBatchLines] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			dbCmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

			SqlDataAdapter dbAdapter = new SqlDataAdapter();
			DataTable dBTable = new DataTable();

			dbAdapter.SelectCommand = dbCmd;

			if (SyreTra.DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = SyreTra.DatabaseContext.DBTransaction;

			// Fill opens the connection itself if it is closed and restores that state afterwards,
			// so this method does no open of its own.
			dbAdapter.Fill(dBTable);
			return dBTable;
		}

		/// <summary>
		/// Inserts a record into the database from the specified record object.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblCbBatchLines");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);

			// The column list, the values list and the parameters each come from a separate pass
			// over writableFields.FieldNames. The statement is correct only because all three
			// passes see the names in the same order.
			StringBuilder sqlInsertFields = new StringBuilder();
			sqlInsertFields.Append("insert into [_btblCbBatchLines] (\n");
            
			bool isFirst = true;
			foreach (string key in writableFields.FieldNames)
			{
                // The first name gets a space and every later name a leading comma, so the list
                // has no trailing comma.
                if (isFirst)
					sqlInsertFields.Append("\t ");
				else
					sqlInsertFields.Append("\t,");
				
				sqlInsertFields.Append(key + "\n");
				isFirst = false;
			}

			StringBuilder sqlInsertValues = new StringBuilder();
			sqlInsertValues.Append(")\nvalues (\n");
			
			isFirst = true;
			foreach (string key in writableFields.FieldNames)
			{
				if (isFirst)
					sqlInsertValues.Append("\t @");
				else
					sqlInsertValues.Append("\t,@");
				
				sqlInsertValues.Append(key + "\n");
				isFirst = false;
			}

			// Use scope_identity to return the generated ID.
			string sqlInsert = sqlInsertFields.ToString() + sqlInsertValues.ToString() + ")\nselect scope_identity() ";
			dbCmd.CommandText = sqlInsert;
			
			// Parameters match the order of the columns in the insert statement.
			foreach (string key in writableFields.FieldNames)
			{
				// The NullDate placeholder is sent as DBNull, so the column gets NULL rather than
				// that date value; the dTxDate getter maps NULL back to NullDate when read.
				if (fields[key] is System.DateTime && (DateTime)fields[key] == Defaults.NullDate)
					dbCmd.Parameters.AddWithValue("@" + key, DBNull.Value);
					
				else
					dbCmd.Parameters.AddWithValue("@" + key, fields[key]);
			}
			
			if (dbConn == null)
				throw new EvolutionDatabaseException("Record (_btblCbBatchLines) cannot be inserted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (SyreTra.DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = SyreTra.DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

			// scope_identity() comes back as a decimal, so Convert.ToInt32 is needed where a plain
			// cast would throw. Storing it gives the object the key of the row just inserted,
			// which Update and Delete then use.
			rawFields[IDBATCHLINES] = Convert.ToInt32(dbCmd.ExecuteScalar());		
		}

		/// <summary>
		/// Updates the record to the database from this object.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblCbBatchLines");

			// When nothing has been modified no SQL is built or sent, and no error is raised.
			if (modifiedFields.Count == 0)
                return;

			SqlConnection dbConn = SyreTra.DatabaseContext.DBConnection;
			SqlCommand dbCmd = new SqlCommand("", dbConn);	

			StringBuilder sqlUpdate = new StringBuilder();
			sqlUpdate.Append("update [_btblCbBatchLines] set\n");

			bool isFirst = true;
			// Only modified columns are written. If only cReference changed, the text is "update
			// [_btblCbBatchLines] set\n\t cReference = @cReference\nwhere idBatchLines =
			// @idBatchLines\n".
			foreach (string key in modifiedFields.FieldNames)
			{
                if (isFirst)
					sqlUpdate.Append("\t ");
				else
					sqlUpdate.Append("\t,");

				sqlUpdate.Append(key + " = @" + key + "\n");
				isFirst = false;
			}
			sqlUpdate.Append("where ");

			sqlUpdate.Append("idBatchLines = @idBatchLines\n");

			dbCmd.CommandText = sqlUpdate.ToString();
			
			// Parameters match the order of the columns in the update statement.
			foreach (string key in modifiedFields.FieldNames)
			{
				// Modified dates holding NullDate are written as NULL, the same rule Insert uses.
				if (fields[key] is System.DateTime && (DateTime)fields[key] == Defaults.NullDate)
					dbCmd.Parameters.AddWithValue("@" + key, DBNull.Value);
				
				else
					dbCmd.Parameters.AddWithValue("@" + key, fields[key]);
			}

			// The key parameter is added after the loop, so it matches the where clause and not
			// the set list.
			dbCmd.Parameters.AddWithValue("@idBatchLines", fields[IDBATCHLINES]);
			
			if (SyreTra.DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = SyreTra.DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");

            if (dbConn.State == ConnectionState.Closed)
                dbConn.Open();

            // In output-stream mode the command is only recorded, so the rows-affected check does
            // not happen. Otherwise zero affected rows means no row had this key, and that is
            // reported as an error.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(dbCmd);
            else if (dbCmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}

		/// <summary>
		/// Deletes the record from the database representing this object.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblCbBatchLines");

            SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);

			StringBuilder sqlDelete = new StringBuilder();
			sqlDelete.Append("delete from [_btblCbBatchLines] where ");
			
			bool isFirst = true;
			// Every read-only field becomes an equality test joined by "and". With only the key in
			// that set, the text is "delete from [_btblCbBatchLines] where idBatchLines =
			// @idBatchLines\n".
			foreach (string key in readOnlyFields.FieldNames)
			{
				if (!isFirst)
					sqlDelete.Append("\n\t and ");

				sqlDelete.Append(key + " = @" + key + "\n");
				isFirst = false;
			}

			dbCmd.CommandText = sqlDelete.ToString();

			foreach (string key in readOnlyFields.FieldNames)
			{
				// Parameter values are read from fields even though the names come from
				// readOnlyFields.
				dbCmd.Parameters.AddWithValue("@" + key, fields[key]);
			}

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (SyreTra.DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = SyreTra.DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

            // Same streaming and rows-affected rule as Update: a row already gone raises an error
            // unless the command is only being recorded.
            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(dbCmd);
            else if (dbCmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }
		}

		/// <summary>
		/// Deletes the record from the database representing the primary key.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(int idBatchLines)
		{
			// Needs no loaded instance; only the key is used. A key of 0, or one with no row,
			// reaches ExecuteNonQuery and fails the rows-affected check unless streaming is on.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblCbBatchLines");

            SqlConnection dbConn = RecordWrapperBase.dbConn;
			SqlCommand dbCmd = new SqlCommand("", dbConn);

			dbCmd.CommandText = @"delete from [_btblCbBatchLines] 
				where idBatchLines = @idBatchLines ";
			dbCmd.Parameters.AddWithValue("@idBatchLines", idBatchLines);

			if (dbConn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");

			if (dbConn.State == ConnectionState.Closed)
				dbConn.Open();

			if (SyreTra.DatabaseContext.DBTransaction != null)
				dbCmd.Transaction = SyreTra.DatabaseContext.DBTransaction;

			dbCmd.CommandTimeout = SyreTra.DatabaseContext.DefaultCommandTimeout;

            if (Defaults.OutputSqlToStream)
                Defaults.AddCommandToStream(dbCmd);
            else if (dbCmd.ExecuteNonQuery() == 0)
            {
                throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
            }

		}
		#region Properties

		/// <summary>
		/// idBatchLines : int. Non-Editable field.
		/// </summary>
		public int idBatchLines
		{
			// The key lives in readOnlyFields, apart from the editable columns, which keeps it out
			// of the set lists that Insert and Update build.
			get { return (int)readOnlyFields[IDBATCHLINES];}
			set {readOnlyFields[IDBATCHLINES] = value;}
		}

		/// <summary>
		/// iBatchesID : int.
		/// </summary>
		public int iBatchesID
		{
			get { return (int)fields[IBATCHESID];}
			set {
				fields[IBATCHESID] = value;}
		}

		/// <summary>
		/// iSplitType : int.
		/// </summary>
		public int iSplitType
		{
			get { return (int)fields[ISPLITTYPE];}
			set {
				fields[ISPLITTYPE] = value;}
		}

		/// <summary>
		/// iSplitGroup : int.
		/// </summary>
		public int iSplitGroup
		{
			get { return (int)fields[ISPLITGROUP];}
			set {
				fields[ISPLITGROUP] = value;}
		}

		/// <summary>
		/// dTxDate : DateTime.
		/// </summary>
		public System.DateTime dTxDate
		{
			get
			{
				// A NULL date column reads as Defaults.NullDate, so callers always get a DateTime;
				// setting NullDate writes NULL again on Insert or Update.
				if (fields[DTXDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[DTXDATE];
			}
			set {
				fields[DTXDATE] = value;}
		}

		/// <summary>
		/// iModule : int.
		/// </summary>
		public int iModule
		{
			get { return (int)fields[IMODULE];}
			set {
				fields[IMODULE] = value;}
		}

		/// <summary>
		/// iAccountID : int.
		/// </summary>
		public int iAccountID
		{
			get { return (int)fields[IACCOUNTID];}
			set {
				fields[IACCOUNTID] = value;}
		}

		/// <summary>
		/// cDescription : string. Max length = 100.
		/// </summary>
		public string cDescription
		{
			get { return (string)fields[CDESCRIPTION];}
			set {
				// A null value is stored as an empty string, so the getter never returns null. A
				// value over the limit throws before storing, so the old value stays: 100
				// characters are accepted and 101 throw.
				if (value == null) { fields[CDESCRIPTION] = string.Empty; return; }
				if (value.Length > 100) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_btblCbBatchLines' accepts a maximum character length of 100.");
				fields[CDESCRIPTION] = value;}
		}

		/// <summary>
		/// cReference : string. Max length = 50.
		/// </summary>
		public string cReference
		{
			get { return (string)fields[CREFERENCE];}
			set {
				// Same rule as cDescription with a limit of 50 characters.
				if (value == null) { fields[CREFERENCE] = string.Empty; return; }
				if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference' in table '_btblCbBatchLines' accepts a maximum character length of 50.");
				fields[CREFERENCE] = value;}
		}

		/// <summary>
		/// fDebit : double.
		/// </summary>
		public double fDebit
		{
			get { return (double)fields[FDEBIT];}
			set {
				fields[FDEBIT] = value;}
		}

		/// <summary>
		/// fCredit : double.
		/// </summary>
		public double fCredit
		{
			get { return (double)fields[FCREDIT];}
			set {
				fields[FCREDIT] = value;}
		}

		/// <summary>
		/// bReconcile : bool.
		/// </summary>
		public bool bReconcile
		{
			get { return (bool)fields[BRECONCILE];}
			set {
				fields[BRECONCILE] = value;}
		}

		/// <summary>
		/// fTaxAmount : double.
		/// </summary>
		public double fTaxAmount
		{
			get { return (double)fields[FTAXAMOUNT];}
			set {
				fields[FTAXAMOUNT] = value;}
		}

		/// <summary>
		/// iTaxTypeID : int.
		/// </summary>
		public int iTaxTypeID
		{
			get { return (int)fields[ITAXTYPEID];}
			set {
				fields[ITAXTYPEID] = value;}
		}

		/// <summary>
		/// iTaxAccountID : int.
		/// </summary>
		public int iTaxAccountID
		{
			get { return (int)fields[ITAXACCOUNTID];}
			set {
				fields[ITAXACCOUNTID] = value;}
		}

		/// <summary>
		/// iProjectID : int.
		/// </summary>
		public int iProjectID
		{
			get { return (int)fields[IPROJECTID];}
			set {
				fields[IPROJECTID] = value;}
		}

		/// <summary>
		/// bPostDated : bool.
		/// </summary>
		public bool bPostDated
		{
			get { return (bool)fields[BPOSTDATED];}
			set {
				fields[BPOSTDATED] = value;}
		}

		/// <summary>
		/// fDiscPerc : double.
		/// </summary>
		public double fDiscPerc
		{
			get { return (double)fields[FDISCPERC];}
			set {
				fields[FDISCPERC] = value;}
		}

		/// <summary>
		/// iDiscTrCodeID : int.
		/// </summary>
		public int iDiscTrCodeID
		{
			get { return (int)fields[IDISCTRCODEID];}
			set {
				fields[IDISCTRCODEID] = value;}
		}

		/// <summary>
		/// cDiscDesc : string. Max length = 35.
		/// </summary>
		public string cDiscDesc
		{
			get { return (string)fields[CDISCDESC];}
			set {
				// Same rule with a limit of 35 characters.
				if (value == null) { fields[CDISCDESC] = string.Empty; return; }
				if (value.Length > 35) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDiscDesc' in table '_btblCbBatchLines' accepts a maximum character length of 35.");
				fields[CDISCDESC] = value;}
		}

		/// <summary>
		/// iDiscTaxTypeID : int.
		/// </summary>
		public int iDiscTaxTypeID
		{
			get { return (int)fields[IDISCTAXTYPEID];}
			set {
				fields[IDISCTAXTYPEID] = value;}
		}

		/// <summary>
		/// iDiscTaxAccID : int.
		/// </summary>
		public int iDiscTaxAccID
		{
			get { return (int)fields[IDISCTAXACCID];}
			set {
				fields[IDISCTAXACCID] = value;}
		}

		/// <summary>
		/// fDiscTaxAmount : double.
		/// </summary>
		public double fDiscTaxAmount
		{
			get { return (double)fields[FDISCTAXAMOUNT];}
			set {
				fields[FDISCTAXAMOUNT] = value;}
		}

		/// <summary>
		/// cPayeeName : string. Max length = 100.
		/// </summary>
		public string cPayeeName
		{
			get { return (string)fields[CPAYEENAME];}
			set {
				// Same rule with a limit of 100 characters.
				if (value == null) { fields[CPAYEENAME] = string.Empty; return; }
				if (value.Length > 100) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPayeeName' in table '_btblCbBatchLines' accepts a maximum character length of 100.");
				fields[CPAYEENAME] = value;}
		}

		/// <summary>
		/// bPrintCheque : bool.
		/// </summary>
		public bool bPrintCheque
		{
			get { return (bool)fields[BPRINTCHEQUE];}
			set {
				fields[BPRINTCHEQUE] = value;}
		}

		/// <summary>
		/// bChequePrinted : bool.
		/// </summary>
		public bool bChequePrinted
		{
			get { return (bool)fields[BCHEQUEPRINTED];}
			set {
				fields[BCHEQUEPRINTED] = value;}
		}

		/// <summary>
		/// iRepID : int.
		/// </summary>
		public int iRepID
		{
			get { return (int)fields[IREPID];}
			set {
				fields[IREPID] = value;}
		}

		/// <summary>
		/// fExchangeRate : double.
		/// </summary>
		public double fExchangeRate
		{
			get { return (double)fields[FEXCHANGERATE];}
			set {
				fields[FEXCHANGERATE] = value;}
		}

		/// <summary>
		/// fDebitForeign : double.
		/// </summary>
		public double fDebitForeign
		{
			get { return (double)fields[FDEBITFOREIGN];}
			set {
				fields[FDEBITFOREIGN] = value;}
		}

		/// <summary>
		/// fCreditForeign : double.
		/// </summary>
		public double fCreditForeign
		{
			get { return (double)fields[FCREDITFOREIGN];}
			set {
				fields[FCREDITFOREIGN] = value;}
		}

		/// <summary>
		/// fTaxAmountForeign : double.
		/// </summary>
		public double fTaxAmountForeign
		{
			get { return (double)fields[FTAXAMOUNTFOREIGN];}
			set {
				fields[FTAXAMOUNTFOREIGN] = value;}
		}

		/// <summary>
		/// fDiscTaxAmountForeign : double.
		/// </summary>
		public double fDiscTaxAmountForeign
		{
			get { return (double)fields[FDISCTAXAMOUNTFOREIGN];}
			set {
				fields[FDISCTAXAMOUNTFOREIGN] = value;}
		}

		/// <summary>
		/// iCBBatchLinesReconID : int.
		/// </summary>
		public int iCBBatchLinesReconID
		{
			get { return (int)fields[ICBBATCHLINESRECONID];}
			set {
				fields[ICBBATCHLINESRECONID] = value;}
		}

		/// <summary>
		/// fFCAccountAmount : double.
		/// </summary>
		public double fFCAccountAmount
		{
			get { return (double)fields[FFCACCOUNTAMOUNT];}
			set {
				fields[FFCACCOUNTAMOUNT] = value;}
		}

		/// <summary>
		/// fFCAccountExchange : double.
		/// </summary>
		public double fFCAccountExchange
		{
			get { return (double)fields[FFCACCOUNTEXCHANGE];}
			set {
				fields[FFCACCOUNTEXCHANGE] = value;}
		}

		/// <summary>
		/// fFCAccountDiscAmount : double.
		/// </summary>
		public double fFCAccountDiscAmount
		{
			get { return (double)fields[FFCACCOUNTDISCAMOUNT];}
			set {
				fields[FFCACCOUNTDISCAMOUNT] = value;}
		}

		/// <summary>
		/// fFCAccountDiscTax : double.
		/// </summary>
		public double fFCAccountDiscTax
		{
			get { return (double)fields[FFCACCOUNTDISCTAX];}
			set {
				fields[FFCACCOUNTDISCTAX] = value;}
		}

		/// <summary>
		/// iSettDiscGroupID : int.
		/// </summary>
		public int iSettDiscGroupID
		{
			get { return (int)fields[ISETTDISCGROUPID];}
			set {
				fields[ISETTDISCGROUPID] = value;}
		}

		/// <summary>
		/// iSettDiscPostARAPID : Int64.
		/// </summary>
		public System.Int64 iSettDiscPostARAPID
		{
			// Convert.ToInt64 accepts any numeric boxed value, so a stored boxed int 5 reads as
			// 5L; a plain (long) unbox would throw on it.
			get {return Convert.ToInt64(fields[ISETTDISCPOSTARAPID]);}
			set {fields[ISETTDISCPOSTARAPID] = value;}
		}

		/// <summary>
		/// cBankRef : string. Max length = 20.
		/// </summary>
		public string cBankRef
		{
			get { return (string)fields[CBANKREF];}
			set {
				// Same rule as cDescription with a limit of 20 characters.
				if (value == null) { fields[CBANKREF] = string.Empty; return; }
				if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cBankRef' in table '_btblCbBatchLines' accepts a maximum character length of 20.");
				fields[CBANKREF] = value;}
		}

		/// <summary>
		/// bIsPosted : bool.
		/// </summary>
		public bool bIsPosted
		{
			get { return (bool)fields[BISPOSTED];}
			set {
				fields[BISPOSTED] = value;}
		}

		/// <summary>
		/// iMBPropertyID : int.
		/// </summary>
		public int iMBPropertyID
		{
			get { return (int)fields[IMBPROPERTYID];}
			set {
				fields[IMBPROPERTYID] = value;}
		}

		/// <summary>
		/// iMBPortionID : int.
		/// </summary>
		public int iMBPortionID
		{
			get { return (int)fields[IMBPORTIONID];}
			set {
				fields[IMBPORTIONID] = value;}
		}

		/// <summary>
		/// iMBServiceID : int.
		/// </summary>
		public int iMBServiceID
		{
			get { return (int)fields[IMBSERVICEID];}
			set {
				fields[IMBSERVICEID] = value;}
		}

		/// <summary>
		/// iMBPropertyPortionServiceID : int.
		/// </summary>
		public int iMBPropertyPortionServiceID
		{
			get { return (int)fields[IMBPROPERTYPORTIONSERVICEID];}
			set {
				fields[IMBPROPERTYPORTIONSERVICEID] = value;}
		}

		/// <summary>
		/// bMBOverride : bool.
		/// </summary>
		public bool bMBOverride
		{
			get { return (bool)fields[BMBOVERRIDE];}
			set {
				fields[BMBOVERRIDE] = value;}
		}

		/// <summary>
		/// iMBMeterID : int.
		/// </summary>
		public int iMBMeterID
		{
			get { return (int)fields[IMBMETERID];}
			set {
				fields[IMBMETERID] = value;}
		}

		/// <summary>
		/// fFCAccountTaxAmount : double.
		/// </summary>
		public double fFCAccountTaxAmount
		{
			get { return (double)fields[FFCACCOUNTTAXAMOUNT];}
			set {
				fields[FFCACCOUNTTAXAMOUNT] = value;}
		}

		/// <summary>
		/// xAttribute : object.
		/// </summary>
		public object xAttribute
		{
			get { return fields[XATTRIBUTE];}
			set {
				fields[XATTRIBUTE] = value;}
		}

		/// <summary>
		/// _btblCbBatchLines_iBranchID : int.
		/// </summary>
		public int _btblCbBatchLines_iBranchID
		{
			// This is the column passed to the base class as branchIDFieldName in the constructor.
			get { return (int)fields[_BTBLCBBATCHLINES_IBRANCHID];}
			set {
				fields[_BTBLCBBATCHLINES_IBRANCHID] = value;}
		}

		/// <summary>
		/// _btblCbBatchLines_dCreatedDate : DateTime. Non-Editable field.
		/// </summary>
		public System.DateTime _btblCbBatchLines_dCreatedDate
		{
			get
			{
				// Read-only like the other audit properties that follow: these have no setter, so
				// their values arrive only through Get. NULL maps to NullDate as in dTxDate.
				if (fields[_BTBLCBBATCHLINES_DCREATEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_BTBLCBBATCHLINES_DCREATEDDATE];
			}
		}

		/// <summary>
		/// _btblCbBatchLines_dModifiedDate : DateTime. Non-Editable field.
		/// </summary>
		public System.DateTime _btblCbBatchLines_dModifiedDate
		{
			get
			{
				if (fields[_BTBLCBBATCHLINES_DMODIFIEDDATE] == DBNull.Value)
					return Defaults.NullDate;
				else
					return (DateTime)fields[_BTBLCBBATCHLINES_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// _btblCbBatchLines_iCreatedBranchID : int. Non-Editable field.
		/// </summary>
		public int _btblCbBatchLines_iCreatedBranchID
		{
			// No setter; the value arrives only through Get.
			get { return (int)fields[_BTBLCBBATCHLINES_ICREATEDBRANCHID];}
		}

		/// <summary>
		/// _btblCbBatchLines_iModifiedBranchID : int. Non-Editable field.
		/// </summary>
		public int _btblCbBatchLines_iModifiedBranchID
		{
			get { return (int)fields[_BTBLCBBATCHLINES_IMODIFIEDBRANCHID];}
		}

		/// <summary>
		/// _btblCbBatchLines_iCreatedAgentID : int. Non-Editable field.
		/// </summary>
		public int _btblCbBatchLines_iCreatedAgentID
		{
			get { return (int)fields[_BTBLCBBATCHLINES_ICREATEDAGENTID];}
		}

		/// <summary>
		/// _btblCbBatchLines_iModifiedAgentID : int. Non-Editable field.
		/// </summary>
		public int _btblCbBatchLines_iModifiedAgentID
		{
			get { return (int)fields[_BTBLCBBATCHLINES_IMODIFIEDAGENTID];}
		}

		/// <summary>
		/// SagePayExtra1 : string. Max length = int.MaxValue.
		/// </summary>
		public string SagePayExtra1
		{
			get { return (string)fields[SAGEPAYEXTRA1];}
			set {
				// Null is stored as an empty string, as in the other text setters.
				if (value == null) { fields[SAGEPAYEXTRA1] = string.Empty; return; }
				if (value.Length > int.MaxValue) throw new EvolutionDatabaseException("Property value could not be set. Database field 'SagePayExtra1' in table '_btblCbBatchLines' accepts a maximum character length of 2147483647.");
				fields[SAGEPAYEXTRA1] = value;}
		}

		/// <summary>
		/// SagePayExtra2 : string. Max length = int.MaxValue.
		/// </summary>
		public string SagePayExtra2
		{
			get { return (string)fields[SAGEPAYEXTRA2];}
			set {
				if (value == null) { fields[SAGEPAYEXTRA2] = string.Empty; return; }
				if (value.Length > int.MaxValue) throw new EvolutionDatabaseException("Property value could not be set. Database field 'SagePayExtra2' in table '_btblCbBatchLines' accepts a maximum character length of 2147483647.");
				fields[SAGEPAYEXTRA2] = value;}
		}

		/// <summary>
		/// SagePayExtra3 : string. Max length = int.MaxValue.
		/// </summary>
		public string SagePayExtra3
		{
			get { return (string)fields[SAGEPAYEXTRA3];}
			set {
				if (value == null) { fields[SAGEPAYEXTRA3] = string.Empty; return; }
				if (value.Length > int.MaxValue) throw new EvolutionDatabaseException("Property value could not be set. Database field 'SagePayExtra3' in table '_btblCbBatchLines' accepts a maximum character length of 2147483647.");
				fields[SAGEPAYEXTRA3] = value;}
		}

		/// <summary>
		/// iMajorIndustryCodeID : int.
		/// </summary>
		public int iMajorIndustryCodeID
		{
			get { return (int)fields[IMAJORINDUSTRYCODEID];}
			set {
				fields[IMAJORINDUSTRYCODEID] = value;}
		}

		/// <summary>
		/// cTaxCompanyName : string. Max length = 150.
		/// </summary>
		public string cTaxCompanyName
		{
			get { return (string)fields[CTAXCOMPANYNAME];}
			set {
				// Same rule as cDescription with a limit of 150 characters.
				if (value == null) { fields[CTAXCOMPANYNAME] = string.Empty; return; }
				if (value.Length > 150) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyName' in table '_btblCbBatchLines' accepts a maximum character length of 150.");
				fields[CTAXCOMPANYNAME] = value;}
		}

		/// <summary>
		/// cTaxCompanyRegistration : string. Max length = 50.
		/// </summary>
		public string cTaxCompanyRegistration
		{
			get { return (string)fields[CTAXCOMPANYREGISTRATION];}
			set {
				// Same rule with a limit of 50 characters.
				if (value == null) { fields[CTAXCOMPANYREGISTRATION] = string.Empty; return; }
				if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxCompanyRegistration' in table '_btblCbBatchLines' accepts a maximum character length of 50.");
				fields[CTAXCOMPANYREGISTRATION] = value;}
		}

		/// <summary>
		/// cTaxRegistration : string. Max length = 50.
		/// </summary>
		public string cTaxRegistration
		{
			get { return (string)fields[CTAXREGISTRATION];}
			set {
				// Same rule with a limit of 50 characters.
				if (value == null) { fields[CTAXREGISTRATION] = string.Empty; return; }
				if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxRegistration' in table '_btblCbBatchLines' accepts a maximum character length of 50.");
				fields[CTAXREGISTRATION] = value;}
		}

		#endregion

		#region "object" overrides
		/// <summary>
		/// Returns a duplicate of this object, except all fields are set to 'modified'.
		/// </summary>
		public override object Clone()
        {
            // MemberwiseClone is shallow, so the clone would otherwise share fieldManager with the
            // original and edits to one would show in the other. The manager is cloned first and
            // mapFieldManager then runs on the clone, so the clone works from its own copy.
            DBCbBatchLines clone = this.MemberwiseClone() as DBCbBatchLines;

            clone.fieldManager = (FieldCollectionManager)fieldManager.Clone();
            clone.mapFieldManager();

            return clone;
		}
		#endregion
	}
}
