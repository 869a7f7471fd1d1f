/*
 * Builds and runs the SQL that reads and writes rows of the _btblJCInvoiceLines table for the
 * record wrapper. Get and GetID fetch one row by a raw criteria string, and List fills a
 * DataTable. Insert, Update and the two Delete methods write changes as named parameters built
 * from the base class's field collections (writableFields, modifiedFields, readOnlyFields). Every
 * command opens its connection if it is closed and joins DatabaseContext.DBTransaction when one is
 * set, so a caller that sets the transaction first gets all these statements in one unit of work.
 * Update and both Delete methods write their command to Defaults' stream instead of running it
 * when Defaults.OutputSqlToStream is true.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SyreTra;

namespace SyreTra.Internal.Database 
{
    ///<summary>
    ///	Database table wrapping class for JCInvoiceLines.
    /// </summary>
    internal partial class DBJCInvoiceLines : RecordWrapperBase, ICacheable
    {
    	#region Constants
    	/// <summary>
    	/// The constructor copies this name into the base class's tableName.
    	/// </summary>
    	public const string TABLENAME = "_btblJCInvoiceLines";
     	/// <summary>
     	/// Column-name constants. Each one is the key the constructor declares and the key the
     	/// properties use to index fields, and each is emitted unchanged into the SQL column and
     	/// parameter lists.
     	/// </summary>
     	public const string IDJCINVOICELINES = "idJCInvoiceLines";
    	public const string IJOBNUMID = "iJobNumID";
    	public const string IJOBTXTPID = "iJobTxTpID";
    	public const string BADDED = "bAdded";
    	public const string ISTOCKID = "iStockID";
    	public const string ISUPPLIERID = "iSupplierID";
    	public const string ILEDGERID = "iLedgerID";
    	public const string IEMPLOYEEID = "iEmployeeId";
    	public const string CDESCRIPTION = "cDescription";
    	public const string FQUANTITY = "fQuantity";
    	public const string IUNITSOFMEASURESTOCKINGID = "iUnitsOfMeasureStockingID";
    	public const string IUNITSOFMEASURECATEGORYID = "iUnitsOfMeasureCategoryID";
    	public const string IUNITSOFMEASUREID = "iUnitsOfMeasureID";
    	public const string FUNITPRICEEXCL = "fUnitPriceExcl";
    	public const string FUNITPRICEINCL = "fUnitPriceIncl";
    	public const string FUNITCOST = "fUnitCost";
    	public const string FLINEDISCOUNT = "fLineDiscount";
    	public const string ITAXTYPEID = "iTaxTypeID";
    	public const string FTAXRATE = "fTaxRate";
    	public const string IWAREHOUSEID = "iWarehouseID";
    	public const string IPRICELISTNAMEID = "iPriceListNameID";
    	public const string FLINETOTINCL = "fLineTotIncl";
    	public const string FLINETOTEXCL = "fLineTotExcl";
    	public const string FLINETOTINCLNODISC = "fLineTotInclNoDisc";
    	public const string FLINETOTEXCLNODISC = "fLineTotExclNoDisc";
    	public const string FLINETOTTAXAMOUNT = "fLineTotTaxAmount";
    	public const string FLINETOTTAXAMOUNTNODISC = "fLineTotTaxAmountNoDisc";
    	public const string IJOBSTOCKGROUPID = "iJobStockGroupID";
    	public const string ISERIALNUMBERGROUPID = "iSerialNumberGroupID";
    	public const string ISOURCE = "iSource";
    	public const string CLINENOTES = "cLineNotes";
    	public const string FEXCHANGERATE = "fExchangeRate";
    	public const string FUNITPRICEEXCLFOREIGN = "fUnitPriceExclForeign";
    	public const string FUNITPRICEINCLFOREIGN = "fUnitPriceInclForeign";
    	public const string FLINETOTINCLFOREIGN = "fLineTotInclForeign";
    	public const string FLINETOTEXCLFOREIGN = "fLineTotExclForeign";
    	public const string FLINETOTINCLNODISCFOREIGN = "fLineTotInclNoDiscForeign";
    	public const string FLINETOTEXCLNODISCFOREIGN = "fLineTotExclNoDiscForeign";
    	public const string FLINETOTTAXAMOUNTFOREIGN = "fLineTotTaxAmountForeign";
    	public const string FLINETOTTAXAMOUNTNODISCFOREIGN = "fLineTotTaxAmountNoDiscForeign";
    	public const string ILINEREPID = "iLineRepID";
    	public const string ILINEPROJECTID = "iLineProjectID";
    	public const string BCHARGECOM = "bChargeCom";
    	public const string BLOTITEM = "bLotItem";
    	public const string ILOTID = "iLotID";
    	public const string CLOTNUMBER = "cLotNumber";
    	public const string DLOTEXPIRYDATE = "dLotExpiryDate";
    	public const string CREFERENCE = "cReference";
    	public const string IAPSETTLEMENTTERMSID = "iAPSettlementTermsID";
    	public const string IINVEUNOTCID = "iInvEUNoTCID";
    	public const string IJCTXLINESID = "iJCTxLinesID";
    	/// <summary>
    	/// Of these prefixed audit columns, the branch id becomes branchIDFieldName in the
    	/// constructor. The created and modified date, branch and agent columns have only getters
    	/// among the properties.
    	/// </summary>
    	public const string _BTBLJCINVOICELINES_IBRANCHID = "_btblJCInvoiceLines_iBranchID";
    	public const string _BTBLJCINVOICELINES_DCREATEDDATE = "_btblJCInvoiceLines_dCreatedDate";
    	public const string _BTBLJCINVOICELINES_DMODIFIEDDATE = "_btblJCInvoiceLines_dModifiedDate";
    	public const string _BTBLJCINVOICELINES_ICREATEDBRANCHID = "_btblJCInvoiceLines_iCreatedBranchID";
    	public const string _BTBLJCINVOICELINES_IMODIFIEDBRANCHID = "_btblJCInvoiceLines_iModifiedBranchID";
    	public const string _BTBLJCINVOICELINES_ICREATEDAGENTID = "_btblJCInvoiceLines_iCreatedAgentID";
    	public const string _BTBLJCINVOICELINES_IMODIFIEDAGENTID = "_btblJCInvoiceLines_iModifiedAgentID";
    	public const string ISTOCKBINLOCATIONID = "iStockBinLocationID";
    	public const string IATTRIBUTEGROUPID = "iAttributeGroupID";
    	public const string XATTRIBUTE = "xAttribute";
    	#endregion
    	#region Data Access
    	/// <summary>
    	/// Formats the key into a criteria string and hands it to Get(string). For example, 42
    	/// becomes "idJCInvoiceLines = 42".
    	/// </summary>
    	public override void Get(long idJCInvoiceLines) {
     		string criteria = null;
    		criteria = string.Format(@"
				idJCInvoiceLines = {0} 
			", idJCInvoiceLines);
    		Get(criteria);
    	}
    	/// <summary>
    	/// Appends criteria verbatim after "where", so it must be a valid SQL predicate on the bare
    	/// table with no alias. The first matching row is loaded into this instance through
    	/// readFields.
    	/// </summary>
    	public override void Get(string criteria) {
    		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblJCInvoiceLines");
    		SqlConnection conn = RecordWrapperBase.dbConn;
    		SqlCommand cmdGet = new SqlCommand("select top 1 * from [_btblJCInvoiceLines] where ", conn);
    		cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
    		
    		// This check runs before the connection check, so an empty or null criteria throws
    		// EvolutionException even when no connection exists.
    		if (string.IsNullOrEmpty(criteria)) throw new EvolutionException("Cannot retrieve _btblJCInvoiceLines record without criteria");
    		cmdGet.CommandText += criteria;
    		
    		if (conn == null) throw new EvolutionDatabaseException("Record (_btblJCInvoiceLines) cannot be retrieved: database connection has not been initialised.");
    		// The connection is opened on demand and stays open after the read; only the reader is
    		// closed.
    		if (conn.State == ConnectionState.Closed) conn.Open();
    		if (DatabaseContext.DBTransaction != null) cmdGet.Transaction = DatabaseContext.DBTransaction;
    		// With "top 1" and no order by, the row picked when several match is up to the server.
    		SqlDataReader rdrGet = cmdGet.ExecuteReader(CommandBehavior.SingleRow);
    		// The reader is closed before throwing, so no open reader is left on the shared
    		// connection.
    		if (!rdrGet.HasRows) {
    			rdrGet.Close();
    			throw new EvolutionDatabaseException("JCInvoiceLines record with '{0}' was not found.", criteria.Trim());
    		}
    		try {
    			rdrGet.Read();
    			readFields(rdrGet);
    		}
    		finally {
    			rdrGet.Close();
    		}
    	}
       	[System.Diagnostics.DebuggerStepThrough]
    	public static long GetID(string criteria) {
    		return GetID(string.Empty, criteria, string.Empty);
    	}
     	[System.Diagnostics.DebuggerStepThrough]
    	public static long GetID(string joins, string filters, string order) {
    		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJCInvoiceLines");
      		SqlConnection conn = RecordWrapperBase.dbConn;
    		SqlCommand cmdGet = new SqlCommand("select top 1 idJCInvoiceLines from [_btblJCInvoiceLines] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
    		cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
    		if (conn == null) throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
    		
    		object result = null;
    		if (conn.State == ConnectionState.Closed) conn.Open();
    		if (DatabaseContext.DBTransaction != null) cmdGet.Transaction = DatabaseContext.DBTransaction;
    		result = cmdGet.ExecuteScalar();
    		if (result == null) {
    			return -1;
    		}
    		else {
    			// Convert.ToInt64 accepts whatever numeric type the provider boxes the key as.
    			return Convert.ToInt64(result);
    		}
    		
    	}
       	[System.Diagnostics.DebuggerStepThrough]
    	public static DataTable List(string joins, string filters) {
    		return List(joins, filters, string.Empty);
    	}
       	[System.Diagnostics.DebuggerStepThrough]
    	public static DataTable List(string joins, string filters, string order) {
    		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblJCInvoiceLines");
      		SqlConnection conn = RecordWrapperBase.dbConn;
    		SqlCommand cmdGet = new SqlCommand("select * from [_btblJCInvoiceLines] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
    		cmdGet.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
    		SqlDataAdapter adapter = new SqlDataAdapter();
    		DataTable table = new DataTable();
    		adapter.SelectCommand = cmdGet;
    		
    		if (DatabaseContext.DBTransaction != null) cmdGet.Transaction = DatabaseContext.DBTransaction;
    		adapter.Fill(table);
    		return table;
    	}
       	[System.Diagnostics.DebuggerStepThrough]
    	public void Insert() {
    		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJCInvoiceLines");
    		SqlConnection conn = RecordWrapperBase.dbConn;
    		SqlCommand cmdInsert = new SqlCommand("", conn);
    		StringBuilder sqlCommandText = new StringBuilder();
    		
    		sqlCommandText.Append("insert into [_btblJCInvoiceLines] (\n");
    		bool first = true;
    		foreach (string fieldName in writableFields.FieldNames) {
    			if (first) sqlCommandText.Append("\t "); else sqlCommandText.Append("\t,");
    			sqlCommandText.Append(fieldName + "\n");
    			first = false;
    		}
    		sqlCommandText.Append(")\nvalues (\n");
    		first = true;
    		foreach (string fieldName in writableFields.FieldNames) {
    			if (first) sqlCommandText.Append("\t @"); else sqlCommandText.Append("\t,@");
    			sqlCommandText.Append(fieldName + "\n");
    			first = false;
    		}
    		sqlCommandText.Append(")\nselect scope_identity() ");
    		
    		cmdInsert.CommandText = sqlCommandText.ToString();
    		
    		foreach (string fieldName in writableFields.FieldNames) {
    			// A DateTime equal to Defaults.NullDate is sent as NULL, so the sentinel never
    			// reaches the column.
    			if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) 
    			cmdInsert.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
    			else cmdInsert.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
    		}
    		
    		if (conn == null) throw new EvolutionDatabaseException("Record (_btblJCInvoiceLines) cannot be inserted: database connection has not been initialised.");
    		if (conn.State == ConnectionState.Closed) conn.Open();
    		if (DatabaseContext.DBTransaction != null) cmdInsert.Transaction = DatabaseContext.DBTransaction;
    		cmdInsert.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
    		
    		// scope_identity() returns the identity generated by this insert as a decimal, which
    		// is converted to long and written to rawFields under the key name.
    		rawFields[IDJCINVOICELINES] = Convert.ToInt64(cmdInsert.ExecuteScalar());
    	}
       	[System.Diagnostics.DebuggerStepThrough]
    	public void Update() {
    		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblJCInvoiceLines");
    		if (modifiedFields.Count == 0) return;
    		// This method takes its connection from DatabaseContext.DBConnection, while the other
    		// methods here use RecordWrapperBase.dbConn.
    		SqlConnection conn = DatabaseContext.DBConnection;
    		SqlCommand cmdUpdate = new SqlCommand("", conn);
    		StringBuilder sqlCommandText = new StringBuilder();
    		
    		sqlCommandText.Append("update [_btblJCInvoiceLines] set\n");
    		bool first = true;
    		foreach (string fieldName in modifiedFields.FieldNames) {
    			if (first) sqlCommandText.Append("\t "); else sqlCommandText.Append("\t,");
    			sqlCommandText.Append(fieldName + " = @" + fieldName + "\n");
    			first = false;
    		}
    		sqlCommandText.Append("where ");
    		sqlCommandText.Append("idJCInvoiceLines = @idJCInvoiceLines\n");
    		cmdUpdate.CommandText = sqlCommandText.ToString();
    		
    		foreach (string fieldName in modifiedFields.FieldNames) {
    			if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate) 
    			cmdUpdate.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
    			else cmdUpdate.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
    		}
    		
    		cmdUpdate.Parameters.AddWithValue("@idJCInvoiceLines", fields[IDJCINVOICELINES]);
    		if (DatabaseContext.DBTransaction != null) cmdUpdate.Transaction = DatabaseContext.DBTransaction;
    		cmdUpdate.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
    		
    		if (conn == null) throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
    		if (conn.State == ConnectionState.Closed) conn.Open();
    		
    		// When streaming, the command is recorded but not run, so the zero-rows check below is
    		// skipped.
    		if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmdUpdate);
    		else if (cmdUpdate.ExecuteNonQuery() == 0) {
    			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
    		}
    	}
       	[System.Diagnostics.DebuggerStepThrough]
    	public void Delete() {
    		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCInvoiceLines");
    		SqlConnection conn = RecordWrapperBase.dbConn;
    		SqlCommand cmdDelete = new SqlCommand("", conn);
    		StringBuilder sqlCommandText = new StringBuilder();
    		
    		sqlCommandText.Append("delete from [_btblJCInvoiceLines] where ");
    		bool first = true;
    		foreach (string fieldName in readOnlyFields.FieldNames) {
    			if (!first) sqlCommandText.Append("\n\t and ");
    			sqlCommandText.Append(fieldName + " = @" + fieldName + "\n");
    			first = false;
    		}
    		
    		cmdDelete.CommandText = sqlCommandText.ToString();
    		
    		foreach (string fieldName in readOnlyFields.FieldNames) {
    			cmdDelete.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
    		}
    		
    		if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
    		if (conn.State == ConnectionState.Closed) conn.Open();
    		if (DatabaseContext.DBTransaction != null) cmdDelete.Transaction = DatabaseContext.DBTransaction;
    		cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
    		if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmdDelete);
    		else if (cmdDelete.ExecuteNonQuery() == 0) {
    			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
    		}
    	}
     	[System.Diagnostics.DebuggerStepThrough]
    	public static void Delete(long idJCInvoiceLines) {
    		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCInvoiceLines");
      		SqlConnection conn = RecordWrapperBase.dbConn;
    		SqlCommand cmdDelete = new SqlCommand("", conn);
    		cmdDelete.CommandText = @"delete from [_btblJCInvoiceLines] 
				where idJCInvoiceLines = @idJCInvoiceLines ";
    		
    		cmdDelete.Parameters.AddWithValue("@idJCInvoiceLines", idJCInvoiceLines);
    		
    		if (conn == null) throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
    		if (conn.State == ConnectionState.Closed) conn.Open();
    		if (DatabaseContext.DBTransaction != null) cmdDelete.Transaction = DatabaseContext.DBTransaction;
    		cmdDelete.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
    		if (Defaults.OutputSqlToStream) Defaults.AddCommandToStream(cmdDelete);
    		else if (cmdDelete.ExecuteNonQuery() == 0) {
    			throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
    		}
    	}
    	#endregion
    }
}
