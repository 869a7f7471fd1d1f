#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using SyreTra;

#endregion

namespace SyreTra.Internal.Database {
	/// <summary>
	/// Object model representing the '_btblJCInvoiceLines' database table.
	/// </summary>
	internal class DBJCInvoiceLines
		: RecordWrapperBase
		, ICacheable
	{
		#region Field names

		public const string TABLENAME = "_btblJCInvoiceLines";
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

		#region Constructors

		/// <summary>
		/// Creates a new instance of the object.
		/// </summary>
		public DBJCInvoiceLines() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JCInvoiceLines");

			#region Declare fields
			this.fieldManager.Declare(IDJCINVOICELINES, 0L);
			this.fieldManager.Declare(IJOBNUMID, 0);
			this.fieldManager.Declare(IJOBTXTPID, 0);
			this.fieldManager.Declare(BADDED, false);
			this.fieldManager.Declare(ISTOCKID, 0);
			this.fieldManager.Declare(ISUPPLIERID, 0);
			this.fieldManager.Declare(ILEDGERID, 0);
			this.fieldManager.Declare(IEMPLOYEEID, 0);
			this.fieldManager.Declare(CDESCRIPTION, string.Empty);
			this.fieldManager.Declare(FQUANTITY, 0D);
			this.fieldManager.Declare(IUNITSOFMEASURESTOCKINGID, 0);
			this.fieldManager.Declare(IUNITSOFMEASURECATEGORYID, 0);
			this.fieldManager.Declare(IUNITSOFMEASUREID, 0);
			this.fieldManager.Declare(FUNITPRICEEXCL, 0D);
			this.fieldManager.Declare(FUNITPRICEINCL, 0D);
			this.fieldManager.Declare(FUNITCOST, 0D);
			this.fieldManager.Declare(FLINEDISCOUNT, 0D);
			this.fieldManager.Declare(ITAXTYPEID, 0);
			this.fieldManager.Declare(FTAXRATE, 0D);
			this.fieldManager.Declare(IWAREHOUSEID, 0);
			this.fieldManager.Declare(IPRICELISTNAMEID, 0);
			this.fieldManager.Declare(FLINETOTINCL, 0D);
			this.fieldManager.Declare(FLINETOTEXCL, 0D);
			this.fieldManager.Declare(FLINETOTINCLNODISC, 0D);
			this.fieldManager.Declare(FLINETOTEXCLNODISC, 0D);
			this.fieldManager.Declare(FLINETOTTAXAMOUNT, 0D);
			this.fieldManager.Declare(FLINETOTTAXAMOUNTNODISC, 0D);
			this.fieldManager.Declare(IJOBSTOCKGROUPID, 0);
			this.fieldManager.Declare(ISERIALNUMBERGROUPID, 0);
			this.fieldManager.Declare(ISOURCE, 0);
			this.fieldManager.Declare(CLINENOTES, string.Empty);
			this.fieldManager.Declare(FEXCHANGERATE, 0D);
			this.fieldManager.Declare(FUNITPRICEEXCLFOREIGN, 0D);
			this.fieldManager.Declare(FUNITPRICEINCLFOREIGN, 0D);
			this.fieldManager.Declare(FLINETOTINCLFOREIGN, 0D);
			this.fieldManager.Declare(FLINETOTEXCLFOREIGN, 0D);
			this.fieldManager.Declare(FLINETOTINCLNODISCFOREIGN, 0D);
			this.fieldManager.Declare(FLINETOTEXCLNODISCFOREIGN, 0D);
			this.fieldManager.Declare(FLINETOTTAXAMOUNTFOREIGN, 0D);
			this.fieldManager.Declare(FLINETOTTAXAMOUNTNODISCFOREIGN, 0D);
			this.fieldManager.Declare(ILINEREPID, 0);
			this.fieldManager.Declare(ILINEPROJECTID, 0);
			this.fieldManager.Declare(BCHARGECOM, false);
			this.fieldManager.Declare(BLOTITEM, false);
			this.fieldManager.Declare(ILOTID, 0);
			this.fieldManager.Declare(CLOTNUMBER, string.Empty);
			this.fieldManager.Declare(DLOTEXPIRYDATE, Defaults.NullDate);
			this.fieldManager.Declare(CREFERENCE, string.Empty);
			this.fieldManager.Declare(IAPSETTLEMENTTERMSID, 0);
			this.fieldManager.Declare(IINVEUNOTCID, 0);
			this.fieldManager.Declare(IJCTXLINESID, 0L);
			this.fieldManager.Declare(_BTBLJCINVOICELINES_IBRANCHID, 0);
			this.fieldManager.Declare(_BTBLJCINVOICELINES_DCREATEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_BTBLJCINVOICELINES_DMODIFIEDDATE, Defaults.NullDate);
			this.fieldManager.Declare(_BTBLJCINVOICELINES_ICREATEDBRANCHID, 0);
			this.fieldManager.Declare(_BTBLJCINVOICELINES_IMODIFIEDBRANCHID, 0);
			this.fieldManager.Declare(_BTBLJCINVOICELINES_ICREATEDAGENTID, 0);
			this.fieldManager.Declare(_BTBLJCINVOICELINES_IMODIFIEDAGENTID, 0);
			this.fieldManager.Declare(ISTOCKBINLOCATIONID, 0);
			this.fieldManager.Declare(IATTRIBUTEGROUPID, 0);
			this.fieldManager.Declare(XATTRIBUTE, null);
			// Fields that cannot be updated
			this.fieldManager.Declare(IDJCINVOICELINES, 0L, true);

			#endregion
			this.tableName = DBJCInvoiceLines.TABLENAME;
			this.branchIDFieldName = DBJCInvoiceLines._BTBLJCINVOICELINES_IBRANCHID;
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Static accessor.
		/// </summary>
		public static DBJCInvoiceLines GetRecord(System.Int64 idJCInvoiceLines) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JCInvoiceLines from PK");
			if (idJCInvoiceLines == 0) {
				throw new EvolutionDatabaseException("Cannot instantiate JCInvoiceLines with idJCInvoiceLines == 0");
			} else {
				DBJCInvoiceLines retValue = new DBJCInvoiceLines();
				retValue.Get(idJCInvoiceLines);
				return retValue;
			}
		}
		#endregion

		#region Get methods
		/// <summary>
		/// Retrieves an existing database record as an object model.
		/// </summary>
		public override void Get(System.Int64 idJCInvoiceLines) {
			string criteria = null;
			criteria = string.Format(@"
				idJCInvoiceLines = {0} 
			", idJCInvoiceLines);

			this.Get(criteria);
		}
		
		public override void Get(string criteria) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblJCInvoiceLines");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select top 1 * from [_btblJCInvoiceLines] where "
				, conn
			);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (criteria == string.Empty || criteria == null) {
				throw new EvolutionException("Cannot retrieve _btblJCInvoiceLines record without criteria");
			}

			cmd.CommandText += criteria;

			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_btblJCInvoiceLines) cannot be retrieved: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);

			if (!reader.HasRows) {
				reader.Close();
				throw new EvolutionDatabaseException("JCInvoiceLines record with '{0}' was not found.", criteria.Trim());
			}
			else {
				try {
					reader.Read();
					readFields(reader);
				} finally {
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Retrieves the ID of the first row to match the supplied criteria. If no match is found, -1 is returned.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Int64 GetID(string criteria) {
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieves the ID of the first row to match the supplied criteria. If no match is found, -1 is returned.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Int64 GetID(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJCInvoiceLines");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select top 1 idJCInvoiceLines from [_btblJCInvoiceLines] core " + joins +
					((filters.Length > 0)?" where " + filters : string.Empty) +
					((order.Length > 0)?" order by " + order : string.Empty)
				, conn
			);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object result = null;
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			result = cmd.ExecuteScalar();
			if (result == null) {
				return -1;
			} else {
				return Convert.ToInt64(result);
			}
		}


		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters) {
			return List(joins, filters, string.Empty);
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public static System.Data.DataTable List(string joins, string filters, string order) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblJCInvoiceLines");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand(
				"select * from [_btblJCInvoiceLines] core " + joins +
					((filters.Length > 0)?" where " + filters : string.Empty) +
					((order.Length > 0)?" order by " + order : string.Empty)
				, conn
			);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable resultTable = new DataTable();
			adapter.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			adapter.Fill(resultTable);
			return resultTable;
		}
		#endregion

		#region Modify methods

		[System.Diagnostics.DebuggerStepThrough()]
		public void Insert() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJCInvoiceLines");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

			// Build base of query string
			strSQL.Append("insert into [_btblJCInvoiceLines] (\n");
			bool firstField = true;
			foreach (string strField in writableFields.FieldNames) {
				if (firstField) {
					strSQL.Append("\t ");
				} else {
					strSQL.Append("\t,");
				}
				strSQL.Append(strField + "\n");
				firstField = false;
			}
			strSQL.Append(")\nvalues (\n");
			firstField = true;
			foreach(string strField in writableFields.FieldNames) {
				if (firstField) {
					strSQL.Append("\t @");
				} else {
					strSQL.Append("\t,@");
				}
				strSQL.Append(strField + "\n");
				firstField = false;
			}
			strSQL.Append(")\nselect scope_identity() ");

			cmd.CommandText = strSQL.ToString();

			// Assign query parameters
			foreach (string strField in writableFields.FieldNames) {
				if (fields[strField] is System.DateTime && ((System.DateTime)fields[strField] == SyreTra.Defaults.NullDate)) {
					cmd.Parameters.AddWithValue("@" + strField, System.DBNull.Value);
				} else {
					cmd.Parameters.AddWithValue("@" + strField, fields[strField]);
				}
			}

			if (conn == null) {
				throw new EvolutionDatabaseException("Record (_btblJCInvoiceLines) cannot be inserted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			this.rawFields[DBJCInvoiceLines.IDJCINVOICELINES] = Convert.ToInt64(cmd.ExecuteScalar());
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public void Update() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblJCInvoiceLines");
			if (modifiedFields.Count == 0) {
				// Avoid an error in the SQL query string, by terminating early
				return;
			}

			SqlConnection conn = DatabaseContext.DBConnection;
			SqlCommand cmd = new SqlCommand("", conn);
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			
			// Build base of query string
			strSQL.Append("update [_btblJCInvoiceLines] set\n");
			bool firstField = true;
			foreach (string strField in modifiedFields.FieldNames) {
				if (firstField) {
					strSQL.Append("\t ");
				} else {
					strSQL.Append("\t,");
				}
				strSQL.Append(strField + " = @" + strField + "\n");
				firstField = false;
			}
			strSQL.Append("where ");
			strSQL.Append("idJCInvoiceLines = @idJCInvoiceLines\n");

			cmd.CommandText = strSQL.ToString();
			// Assign query parameters
			foreach (string strField in modifiedFields.FieldNames) {
				if (fields[strField] is System.DateTime && ((System.DateTime)fields[strField] == SyreTra.Defaults.NullDate)) {
					cmd.Parameters.AddWithValue("@" + strField, System.DBNull.Value);
				} else {
					cmd.Parameters.AddWithValue("@" + strField, fields[strField]);
				}
			}

			cmd.Parameters.AddWithValue("@idJCInvoiceLines", fields[DBJCInvoiceLines.IDJCINVOICELINES]);

			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			// Concurrency check
			if (Defaults.OutputSqlToStream) {
				SyreTra.Defaults.AddCommandToStream(cmd);
			} else {
				if (cmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public void Delete() {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCInvoiceLines");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();

			// Build base of query string
			strSQL.Append("delete from [_btblJCInvoiceLines] where ");
			bool firstField = true;
			foreach (string strField in readOnlyFields.FieldNames) {
				if (!firstField) {
					strSQL.Append("\n\t and ");
				}
				strSQL.Append(strField + " = @" + strField + "\n");
				firstField = false;
			}
			cmd.CommandText = strSQL.ToString();
			
			// Assign query parameters
			foreach (string strField in readOnlyFields.FieldNames) {
				cmd.Parameters.AddWithValue("@" + strField, fields[strField]);
			}

			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Concurrency check
			if (Defaults.OutputSqlToStream) {
				SyreTra.Defaults.AddCommandToStream(cmd);
			} else {
				if (cmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		[System.Diagnostics.DebuggerStepThrough()]
		public static void Delete(System.Int64 idJCInvoiceLines) {
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCInvoiceLines");
			SqlConnection conn = dbConn;
			SqlCommand cmd = new SqlCommand("", conn);

			// Create query
			cmd.CommandText = @"delete from [_btblJCInvoiceLines] 
				where idJCInvoiceLines = @idJCInvoiceLines ";

			// Assign parameters
			cmd.Parameters.AddWithValue("@idJCInvoiceLines", idJCInvoiceLines);

			if (conn == null) {
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}
			if (conn.State == ConnectionState.Closed) {
				conn.Open();
			}
			if (DatabaseContext.DBTransaction != null) {
				cmd.Transaction = DatabaseContext.DBTransaction;
			}
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Concurrency check
			if (Defaults.OutputSqlToStream) {
				SyreTra.Defaults.AddCommandToStream(cmd);
			} else {
				if (cmd.ExecuteNonQuery() == 0) {
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
		}

		#endregion

		#region Properties
		/* Field: idJCInvoiceLines */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.BigInt"/> and accepts null values.</para><para>This is a primary key field.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int64 idJCInvoiceLines {
			get {
				return Convert.ToInt64(readOnlyFields[IDJCINVOICELINES]);
			}
			set {
				readOnlyFields[IDJCINVOICELINES] = value;
			}
		}
		/* Field: iJobNumID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iJobNumID {
			get {
				return (System.Int32)fields[IJOBNUMID];
			}
			set {
				fields[IJOBNUMID] = value;
			}
		}
		/* Field: iJobTxTpID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iJobTxTpID {
			get {
				return (System.Int32)fields[IJOBTXTPID];
			}
			set {
				fields[IJOBTXTPID] = value;
			}
		}
		/* Field: bAdded */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Bit"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Boolean bAdded {
			get {
				return (System.Boolean)fields[BADDED];
			}
			set {
				fields[BADDED] = value;
			}
		}
		/* Field: iStockID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iStockID {
			get {
				return (System.Int32)fields[ISTOCKID];
			}
			set {
				fields[ISTOCKID] = value;
			}
		}
		/* Field: iSupplierID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iSupplierID {
			get {
				return (System.Int32)fields[ISUPPLIERID];
			}
			set {
				fields[ISUPPLIERID] = value;
			}
		}
		/* Field: iLedgerID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iLedgerID {
			get {
				return (System.Int32)fields[ILEDGERID];
			}
			set {
				fields[ILEDGERID] = value;
			}
		}
		/* Field: iEmployeeId */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iEmployeeId {
			get {
				return (System.Int32)fields[IEMPLOYEEID];
			}
			set {
				fields[IEMPLOYEEID] = value;
			}
		}
		/* Field: cDescription */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.VarChar"/> and accepts null values, with a maximum length of 150 (characters).</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.String cDescription {
			get {
				return (System.String)fields[CDESCRIPTION];
			}
			set {
				if (value == null) {
					fields[CDESCRIPTION] = string.Empty;
				} else if (value.Length > 150) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_btblJCInvoiceLines' accepts a maximum character length of 150.");
				} else {
					fields[CDESCRIPTION] = value;
				}
			}
		}
		/* Field: fQuantity */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fQuantity {
			get {
				return (System.Double)fields[FQUANTITY];
			}
			set {
				fields[FQUANTITY] = value;
			}
		}
		/* Field: iUnitsOfMeasureStockingID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iUnitsOfMeasureStockingID {
			get {
				return (System.Int32)fields[IUNITSOFMEASURESTOCKINGID];
			}
			set {
				fields[IUNITSOFMEASURESTOCKINGID] = value;
			}
		}
		/* Field: iUnitsOfMeasureCategoryID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iUnitsOfMeasureCategoryID {
			get {
				return (System.Int32)fields[IUNITSOFMEASURECATEGORYID];
			}
			set {
				fields[IUNITSOFMEASURECATEGORYID] = value;
			}
		}
		/* Field: iUnitsOfMeasureID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iUnitsOfMeasureID {
			get {
				return (System.Int32)fields[IUNITSOFMEASUREID];
			}
			set {
				fields[IUNITSOFMEASUREID] = value;
			}
		}
		/* Field: fUnitPriceExcl */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fUnitPriceExcl {
			get {
				return (System.Double)fields[FUNITPRICEEXCL];
			}
			set {
				fields[FUNITPRICEEXCL] = value;
			}
		}
		/* Field: fUnitPriceIncl */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fUnitPriceIncl {
			get {
				return (System.Double)fields[FUNITPRICEINCL];
			}
			set {
				fields[FUNITPRICEINCL] = value;
			}
		}
		/* Field: fUnitCost */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fUnitCost {
			get {
				return (System.Double)fields[FUNITCOST];
			}
			set {
				fields[FUNITCOST] = value;
			}
		}
		/* Field: fLineDiscount */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineDiscount {
			get {
				return (System.Double)fields[FLINEDISCOUNT];
			}
			set {
				fields[FLINEDISCOUNT] = value;
			}
		}
		/* Field: iTaxTypeID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iTaxTypeID {
			get {
				return (System.Int32)fields[ITAXTYPEID];
			}
			set {
				fields[ITAXTYPEID] = value;
			}
		}
		/* Field: fTaxRate */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fTaxRate {
			get {
				return (System.Double)fields[FTAXRATE];
			}
			set {
				fields[FTAXRATE] = value;
			}
		}
		/* Field: iWarehouseID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iWarehouseID {
			get {
				return (System.Int32)fields[IWAREHOUSEID];
			}
			set {
				fields[IWAREHOUSEID] = value;
			}
		}
		/* Field: iPriceListNameID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iPriceListNameID {
			get {
				return (System.Int32)fields[IPRICELISTNAMEID];
			}
			set {
				fields[IPRICELISTNAMEID] = value;
			}
		}
		/* Field: fLineTotIncl */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotIncl {
			get {
				return (System.Double)fields[FLINETOTINCL];
			}
			set {
				fields[FLINETOTINCL] = value;
			}
		}
		/* Field: fLineTotExcl */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotExcl {
			get {
				return (System.Double)fields[FLINETOTEXCL];
			}
			set {
				fields[FLINETOTEXCL] = value;
			}
		}
		/* Field: fLineTotInclNoDisc */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotInclNoDisc {
			get {
				return (System.Double)fields[FLINETOTINCLNODISC];
			}
			set {
				fields[FLINETOTINCLNODISC] = value;
			}
		}
		/* Field: fLineTotExclNoDisc */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotExclNoDisc {
			get {
				return (System.Double)fields[FLINETOTEXCLNODISC];
			}
			set {
				fields[FLINETOTEXCLNODISC] = value;
			}
		}
		/* Field: fLineTotTaxAmount */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotTaxAmount {
			get {
				return (System.Double)fields[FLINETOTTAXAMOUNT];
			}
			set {
				fields[FLINETOTTAXAMOUNT] = value;
			}
		}
		/* Field: fLineTotTaxAmountNoDisc */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotTaxAmountNoDisc {
			get {
				return (System.Double)fields[FLINETOTTAXAMOUNTNODISC];
			}
			set {
				fields[FLINETOTTAXAMOUNTNODISC] = value;
			}
		}
		/* Field: iJobStockGroupID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iJobStockGroupID {
			get {
				return (System.Int32)fields[IJOBSTOCKGROUPID];
			}
			set {
				fields[IJOBSTOCKGROUPID] = value;
			}
		}
		/* Field: iSerialNumberGroupID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iSerialNumberGroupID {
			get {
				return (System.Int32)fields[ISERIALNUMBERGROUPID];
			}
			set {
				fields[ISERIALNUMBERGROUPID] = value;
			}
		}
		/* Field: iSource */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iSource {
			get {
				return (System.Int32)fields[ISOURCE];
			}
			set {
				fields[ISOURCE] = value;
			}
		}
		/* Field: cLineNotes */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.VarChar"/> and accepts null values, with a maximum length of 1024 (characters).</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.String cLineNotes {
			get {
				return (System.String)fields[CLINENOTES];
			}
			set {
				if (value == null) {
					fields[CLINENOTES] = string.Empty;
				} else if (value.Length > 1024) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLineNotes' in table '_btblJCInvoiceLines' accepts a maximum character length of 1024.");
				} else {
					fields[CLINENOTES] = value;
				}
			}
		}
		/* Field: fExchangeRate */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fExchangeRate {
			get {
				return (System.Double)fields[FEXCHANGERATE];
			}
			set {
				fields[FEXCHANGERATE] = value;
			}
		}
		/* Field: fUnitPriceExclForeign */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fUnitPriceExclForeign {
			get {
				return (System.Double)fields[FUNITPRICEEXCLFOREIGN];
			}
			set {
				fields[FUNITPRICEEXCLFOREIGN] = value;
			}
		}
		/* Field: fUnitPriceInclForeign */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fUnitPriceInclForeign {
			get {
				return (System.Double)fields[FUNITPRICEINCLFOREIGN];
			}
			set {
				fields[FUNITPRICEINCLFOREIGN] = value;
			}
		}
		/* Field: fLineTotInclForeign */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotInclForeign {
			get {
				return (System.Double)fields[FLINETOTINCLFOREIGN];
			}
			set {
				fields[FLINETOTINCLFOREIGN] = value;
			}
		}
		/* Field: fLineTotExclForeign */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotExclForeign {
			get {
				return (System.Double)fields[FLINETOTEXCLFOREIGN];
			}
			set {
				fields[FLINETOTEXCLFOREIGN] = value;
			}
		}
		/* Field: fLineTotInclNoDiscForeign */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotInclNoDiscForeign {
			get {
				return (System.Double)fields[FLINETOTINCLNODISCFOREIGN];
			}
			set {
				fields[FLINETOTINCLNODISCFOREIGN] = value;
			}
		}
		/* Field: fLineTotExclNoDiscForeign */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotExclNoDiscForeign {
			get {
				return (System.Double)fields[FLINETOTEXCLNODISCFOREIGN];
			}
			set {
				fields[FLINETOTEXCLNODISCFOREIGN] = value;
			}
		}
		/* Field: fLineTotTaxAmountForeign */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotTaxAmountForeign {
			get {
				return (System.Double)fields[FLINETOTTAXAMOUNTFOREIGN];
			}
			set {
				fields[FLINETOTTAXAMOUNTFOREIGN] = value;
			}
		}
		/* Field: fLineTotTaxAmountNoDiscForeign */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Float"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Double fLineTotTaxAmountNoDiscForeign {
			get {
				return (System.Double)fields[FLINETOTTAXAMOUNTNODISCFOREIGN];
			}
			set {
				fields[FLINETOTTAXAMOUNTNODISCFOREIGN] = value;
			}
		}
		/* Field: iLineRepID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iLineRepID {
			get {
				return (System.Int32)fields[ILINEREPID];
			}
			set {
				fields[ILINEREPID] = value;
			}
		}
		/* Field: iLineProjectID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iLineProjectID {
			get {
				return (System.Int32)fields[ILINEPROJECTID];
			}
			set {
				fields[ILINEPROJECTID] = value;
			}
		}
		/* Field: bChargeCom */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Bit"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Boolean bChargeCom {
			get {
				return (System.Boolean)fields[BCHARGECOM];
			}
			set {
				fields[BCHARGECOM] = value;
			}
		}
		/* Field: bLotItem */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Bit"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Boolean bLotItem {
			get {
				return (System.Boolean)fields[BLOTITEM];
			}
			set {
				fields[BLOTITEM] = value;
			}
		}
		/* Field: iLotID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iLotID {
			get {
				return (System.Int32)fields[ILOTID];
			}
			set {
				fields[ILOTID] = value;
			}
		}
		/* Field: cLotNumber */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.VarChar"/> and accepts null values, with a maximum length of 50 (characters).</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.String cLotNumber {
			get {
				return (System.String)fields[CLOTNUMBER];
			}
			set {
				if (value == null) {
					fields[CLOTNUMBER] = string.Empty;
				} else if (value.Length > 50) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLotNumber' in table '_btblJCInvoiceLines' accepts a maximum character length of 50.");
				} else {
					fields[CLOTNUMBER] = value;
				}
			}
		}
		/* Field: dLotExpiryDate */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.DateTime"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.DateTime dLotExpiryDate {
			get {
				if (fields[DLOTEXPIRYDATE] == DBNull.Value) {
					return SyreTra.Defaults.NullDate;
				} else {
					return (System.DateTime)fields[DLOTEXPIRYDATE];
				}
			}
			set {
				fields[DLOTEXPIRYDATE] = value;
			}
		}
		/* Field: cReference */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.VarChar"/> and accepts null values, with a maximum length of 20 (characters).</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.String cReference {
			get {
				return (System.String)fields[CREFERENCE];
			}
			set {
				if (value == null) {
					fields[CREFERENCE] = string.Empty;
				} else if (value.Length > 20) {
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference' in table '_btblJCInvoiceLines' accepts a maximum character length of 20.");
				} else {
					fields[CREFERENCE] = value;
				}
			}
		}
		/* Field: iAPSettlementTermsID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iAPSettlementTermsID {
			get {
				return (System.Int32)fields[IAPSETTLEMENTTERMSID];
			}
			set {
				fields[IAPSETTLEMENTTERMSID] = value;
			}
		}
		/* Field: iInvEUNoTCID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iInvEUNoTCID {
			get {
				return (System.Int32)fields[IINVEUNOTCID];
			}
			set {
				fields[IINVEUNOTCID] = value;
			}
		}
		/* Field: iJCTxLinesID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.BigInt"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int64 iJCTxLinesID {
			get {
				return Convert.ToInt64(fields[IJCTXLINESID]);
			}
			set {
				fields[IJCTXLINESID] = value;
			}
		}
		/* Field: _btblJCInvoiceLines_iBranchID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 _btblJCInvoiceLines_iBranchID {
			get {
				return (System.Int32)fields[_BTBLJCINVOICELINES_IBRANCHID];
			}
			set {
				fields[_BTBLJCINVOICELINES_IBRANCHID] = value;
			}
		}
		/* Field: _btblJCInvoiceLines_dCreatedDate */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.DateTime"/> and accepts null values. This field is read-only.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.DateTime _btblJCInvoiceLines_dCreatedDate {
			get {
				if (fields[_BTBLJCINVOICELINES_DCREATEDDATE] == DBNull.Value) {
					return SyreTra.Defaults.NullDate;
				} else {
					return (System.DateTime)fields[_BTBLJCINVOICELINES_DCREATEDDATE];
				}
			}
		}
		/* Field: _btblJCInvoiceLines_dModifiedDate */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.DateTime"/> and accepts null values. This field is read-only.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.DateTime _btblJCInvoiceLines_dModifiedDate {
			get {
				if (fields[_BTBLJCINVOICELINES_DMODIFIEDDATE] == DBNull.Value) {
					return SyreTra.Defaults.NullDate;
				} else {
					return (System.DateTime)fields[_BTBLJCINVOICELINES_DMODIFIEDDATE];
				}
			}
		}
		/* Field: _btblJCInvoiceLines_iCreatedBranchID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and does not accept null values. This field is read-only.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 _btblJCInvoiceLines_iCreatedBranchID {
			get {
				return (System.Int32)fields[_BTBLJCINVOICELINES_ICREATEDBRANCHID];
			}
		}
		/* Field: _btblJCInvoiceLines_iModifiedBranchID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and does not accept null values. This field is read-only.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 _btblJCInvoiceLines_iModifiedBranchID {
			get {
				return (System.Int32)fields[_BTBLJCINVOICELINES_IMODIFIEDBRANCHID];
			}
		}
		/* Field: _btblJCInvoiceLines_iCreatedAgentID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and does not accept null values. This field is read-only.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 _btblJCInvoiceLines_iCreatedAgentID {
			get {
				return (System.Int32)fields[_BTBLJCINVOICELINES_ICREATEDAGENTID];
			}
		}
		/* Field: _btblJCInvoiceLines_iModifiedAgentID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and does not accept null values. This field is read-only.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 _btblJCInvoiceLines_iModifiedAgentID {
			get {
				return (System.Int32)fields[_BTBLJCINVOICELINES_IMODIFIEDAGENTID];
			}
		}
		/* Field: iStockBinLocationID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iStockBinLocationID {
			get {
				return (System.Int32)fields[ISTOCKBINLOCATIONID];
			}
			set {
				fields[ISTOCKBINLOCATIONID] = value;
			}
		}
		/* Field: iAttributeGroupID */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Int"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Int32 iAttributeGroupID {
			get {
				return (System.Int32)fields[IATTRIBUTEGROUPID];
			}
			set {
				fields[IATTRIBUTEGROUPID] = value;
			}
		}
		/* Field: xAttribute */
		/// <remarks>
		/// <para>This field has a SQL type of <see cref="SqlDbType.Variant"/> and accepts null values.</para>
		/// </remarks>
		[System.Diagnostics.DebuggerStepThrough()]
		public System.Object xAttribute {
			get {
				return fields[XATTRIBUTE];
			}
			set {
				fields[XATTRIBUTE] = value;
			}
		}
		#endregion

		/// <summary>
		/// Object cloning method.
		/// </summary>
		public override object Clone() {
			DBJCInvoiceLines retRec = this.MemberwiseClone() as DBJCInvoiceLines;
			retRec.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			retRec.mapFieldManager();
			return retRec;
		}
	}
}
