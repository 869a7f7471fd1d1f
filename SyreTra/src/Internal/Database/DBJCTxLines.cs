using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using SyreTra;

namespace SyreTra.Internal.Database
{
	internal class DBJCTxLines : RecordWrapperBase, ICacheable
	{
		
		public const string TABLENAME = "_btblJCTxLines";
		
		public const string IDJCTXLINES = "idJCTxLines";
		public const string IJCMASTERID = "iJCMasterID";
		public const string IJOBTXTPID = "iJobTxTpID";
		public const string ISOURCE = "iSource";
		public const string ISTOCKID = "iStockID";
		public const string ISUPPLIERID = "iSupplierID";
		public const string ILEDGERID = "iLedgerID";
		public const string CDESCRIPTION = "cDescription";
		public const string ISTATUS = "iStatus";
		public const string IDURATION = "iDuration";
		public const string DSTARTDATE = "dStartDate";
		public const string DENDDATE = "dEndDate";
		public const string FMAINDISCOUNT = "fMainDiscount";
		public const string FUNITPRICEEXCL = "fUnitPriceExcl";
		public const string FUNITPRICEINCL = "fUnitPriceIncl";
		public const string FUNITCOST = "fUnitCost";
		public const string FLINEDISCOUNT = "fLineDiscount";
		public const string ITAXTYPEIDINV = "iTaxTypeIDInv";
		public const string FTAXRATEINV = "fTaxRateInv";
		public const string FTRANSQTY = "fTransQty";
		public const string FTRANSQTYTOINVOICE = "fTransQtyToInvoice";
		public const string FTRANSQTYINVOICED = "fTransQtyInvoiced";
		public const string FTRANSQTYAVAILABLE = "fTransQtyAvailable";
		public const string FTRANSQTYADJUSTED = "fTransQtyAdjusted";
		public const string IUNITSOFMEASURESTOCKINGID = "iUnitsOfMeasureStockingID";
		public const string IUNITSOFMEASURECATEGORYID = "iUnitsOfMeasureCategoryID";
		public const string IUNITSOFMEASUREID = "iUnitsOfMeasureID";
		public const string IWAREHOUSEID = "iWarehouseID";
		public const string IPRICELISTNAMEID = "iPriceListNameID";
		public const string ITAXTYPEIDGRV = "iTaxTypeIDGrv";
		public const string FTAXRATEGRV = "fTaxRateGrv";
		public const string FTAXAMOUNTGRV = "fTaxAmountGrv";
		public const string IEMPLOYEEID = "iEmployeeID";
		public const string FBUDGETUNITPRICEEXCL = "fBudgetUnitPriceExcl";
		public const string FBUDGETUNITPRICEINCL = "fBudgetUnitPriceIncl";
		public const string FBUDGETUNITCOST = "fBudgetUnitCost";
		public const string FBUDGETLINETOTALEXCL = "fBudgetLineTotalExcl";
		public const string FBUDGETLINETOTALINCL = "fBudgetLineTotalIncl";
		public const string FBUDGETLINETOTALTAXAMOUNTINV = "fBudgetLineTotalTaxAmountInv";
		public const string FBUDGETLINETOTALTAXAMOUNTGRV = "fBudgetLineTotalTaxAmountGrv";
		public const string FBUDGETLINETOTALCOST = "fBudgetLineTotalCost";
		public const string FLINETOTALEXCL = "fLineTotalExcl";
		public const string FLINETOTALINCL = "fLineTotalIncl";
		public const string FLINETOTALTAXAMOUNTINV = "fLineTotalTaxAmountInv";
		public const string FLINETOTALEXCLTOINVOICE = "fLineTotalExclToInvoice";
		public const string FLINETOTALINCLTOINVOICE = "fLineTotalInclToInvoice";
		public const string FLINETOTALEXCLFOREIGN = "fLineTotalExclForeign";
		public const string FLINETOTALINCLFOREIGN = "fLineTotalInclForeign";
		public const string FLINETOTALTAXAMOUNTINVFOREIGN = "fLineTotalTaxAmountInvForeign";
		public const string FLINETOTALEXCLFOREIGNTOINVOICE = "fLineTotalExclForeignToInvoice";
		public const string FLINETOTALINCLFOREIGNTOINVOICE = "fLineTotalInclForeignToInvoice";
		public const string FLINETOTALTAXAMOUNTINVFOREIGNTOINVOICE = "fLineTotalTaxAmountInvForeignToInvoice";
		public const string FLINETOTALTAXAMOUNTINVTOINVOICE = "fLineTotalTaxAmountInvToInvoice";
		public const string FLINETOTALEXCLINVOICED = "fLineTotalExclInvoiced";
		public const string FLINETOTALINCLINVOICED = "fLineTotalInclInvoiced";
		public const string FLINETOTALTAXAMOUNTINVINVOICED = "fLineTotalTaxAmountInvInvoiced";
		public const string FLINETOTALEXCLFOREIGNINVOICED = "fLineTotalExclForeignInvoiced";
		public const string FLINETOTALINCLFOREIGNINVOICED = "fLineTotalInclForeignInvoiced";
		public const string FLINETOTALTAXAMOUNTINVFOREIGNINVOICED = "fLineTotalTaxAmountInvForeignInvoiced";
		public const string FLINETOTALCOST = "fLineTotalCost";
		public const string FLINETOTALCOSTINVOICED = "fLineTotalCostInvoiced";
		public const string BPOSTED = "bPosted";
		public const string BINVOICED = "bInvoiced";
		public const string IJOBNUMID = "iJobNumID";
		public const string CINVNUMBER = "cinvNumber";
		public const string CUSERNAME = "cUserName";
		public const string IJOBSTOCKGROUPID = "iJobStockGroupID";
		public const string ISERIALNUMBERGROUPID = "iSerialNumberGroupID";
		public const string ISERIALNUMBERINVOICEDGROUPID = "iSerialNumberInvoicedGroupID";
		public const string ISERIALNUMBERTOINVOICEGROUPID = "iSerialNumberToInvoiceGroupID";
		public const string CLINENOTES = "cLineNotes";
		public const string IINVNUMID = "iInvNumID";
		public const string BPICKED = "bPicked";
		public const string FEXCHANGERATE = "fExchangeRate";
		public const string FUNITPRICEEXCLFOREIGN = "fUnitPriceExclForeign";
		public const string FUNITPRICEINCLFOREIGN = "fUnitPriceInclForeign";
		public const string FEXCHANGERATEGRV = "fExchangeRateGrv";
		public const string FTAXAMOUNTGRVFOREIGN = "fTaxAmountGrvForeign";
		public const string FBUDGETUNITPRICEEXCLFOREIGN = "fBudgetUnitPriceExclForeign";
		public const string FBUDGETUNITPRICEINCLFOREIGN = "fBudgetUnitPriceInclForeign";
		public const string FBUDGETLINETOTALEXCLFOREIGN = "fBudgetLineTotalExclForeign";
		public const string FBUDGETLINETOTALINCLFOREIGN = "fBudgetLineTotalInclForeign";
		public const string FBUDGETLINETOTALTAXAMOUNTINVFOREIGN = "fBudgetLineTotalTaxAmountInvForeign";
		public const string FBUDGETLINETOTALTAXAMOUNTGRVFOREIGN = "fBudgetLineTotalTaxAmountGrvForeign";
		public const string IGRVCURRENCYID = "iGrvCurrencyID";
		public const string ILINEREPID = "iLineRepID";
		public const string ILINEPROJECTID = "iLineProjectID";
		public const string BCHARGECOM = "bChargeCom";
		public const string IMFPID = "iMFPID";
		public const string ILOTID = "iLotID";
		public const string CREFERENCE = "cReference";
		public const string IINVSETTLEMENTTERMSID = "iInvSettlementTermsID";
		public const string IAPSETTLEMENTTERMSID = "iAPSettlementTermsID";
		public const string IEUNOTCID = "iEUNoTCID";
		public const string ILINEID = "iLineID";

		public const string _BTBLJCTXLINES_IBRANCHID = "_btblJCTxLines_iBranchID";
		public const string _BTBLJCTXLINES_DCREATEDDATE = "_btblJCTxLines_dCreatedDate";
		public const string _BTBLJCTXLINES_DMODIFIEDDATE = "_btblJCTxLines_dModifiedDate";
		public const string _BTBLJCTXLINES_ICREATEDBRANCHID = "_btblJCTxLines_iCreatedBranchID";
		public const string _BTBLJCTXLINES_IMODIFIEDBRANCHID = "_btblJCTxLines_iModifiedBranchID";
		public const string _BTBLJCTXLINES_ICREATEDAGENTID = "_btblJCTxLines_iCreatedAgentID";
		public const string _BTBLJCTXLINES_IMODIFIEDAGENTID = "_btblJCTxLines_iModifiedAgentID";
		public const string FTRANSWIPAVAILABLE = "fTransWIPAvailable";
		public const string ISTOCKBINLOCATIONID = "iStockBinLocationID";
		public const string IATTRIBUTEGROUPID = "iAttributeGroupID";
		public const string XATTRIBUTE = "xAttribute";
		public const string FTRANSQTYLASTINVOICED = "fTransQtyLastInvoiced";
		public const string BFISCALINVOICED = "bFiscalInvoiced";
		public const string FRECOMMENDEDRETAILPRICE = "fRecommendedRetailPrice";
		
		
		/// <summary>
		/// Initialise a new instance of the DBJCTxLines class.
		/// </summary>
		public DBJCTxLines()
		{
			#if(TRACE)
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JCTxLines");
			#endif
			
			//declare all the fields.
			fieldManager.Declare(IDJCTXLINES, 0L);
			fieldManager.Declare(IJCMASTERID, 0);
			fieldManager.Declare(IJOBTXTPID, 0);
			fieldManager.Declare(ISOURCE, 0);
			fieldManager.Declare(ISTOCKID, 0);
			fieldManager.Declare(ISUPPLIERID, 0);
			fieldManager.Declare(ILEDGERID, 0);
			fieldManager.Declare(CDESCRIPTION, string.Empty);
			fieldManager.Declare(ISTATUS, 0);
			fieldManager.Declare(IDURATION, 0);
			fieldManager.Declare(DSTARTDATE, Defaults.NullDate);
			fieldManager.Declare(DENDDATE, Defaults.NullDate);
			fieldManager.Declare(FMAINDISCOUNT, (double) 0);
			fieldManager.Declare(FUNITPRICEEXCL, (double) 0);
			fieldManager.Declare(FUNITPRICEINCL, (double) 0);
			fieldManager.Declare(FUNITCOST, (double) 0);
			fieldManager.Declare(FLINEDISCOUNT, (double) 0);
			fieldManager.Declare(ITAXTYPEIDINV, 0);
			fieldManager.Declare(FTAXRATEINV, (double) 0);
			fieldManager.Declare(FTRANSQTY, (double) 0);
			fieldManager.Declare(FTRANSQTYTOINVOICE, (double) 0);
			fieldManager.Declare(FTRANSQTYINVOICED, (double) 0);
			fieldManager.Declare(FTRANSQTYAVAILABLE, (double) 0);
			fieldManager.Declare(FTRANSQTYADJUSTED, (double) 0);
			fieldManager.Declare(IUNITSOFMEASURESTOCKINGID, 0);
			fieldManager.Declare(IUNITSOFMEASURECATEGORYID, 0);
			fieldManager.Declare(IUNITSOFMEASUREID, 0);
			fieldManager.Declare(IWAREHOUSEID, 0);
			fieldManager.Declare(IPRICELISTNAMEID, 0);
			fieldManager.Declare(ITAXTYPEIDGRV, 0);
			fieldManager.Declare(FTAXRATEGRV, (double) 0);
			fieldManager.Declare(FTAXAMOUNTGRV, (double) 0);
			fieldManager.Declare(IEMPLOYEEID, 0);
			fieldManager.Declare(FBUDGETUNITPRICEEXCL, (double) 0);
			fieldManager.Declare(FBUDGETUNITPRICEINCL, (double) 0);
			fieldManager.Declare(FBUDGETUNITCOST, (double) 0);
			fieldManager.Declare(FBUDGETLINETOTALEXCL, (double) 0);
			fieldManager.Declare(FBUDGETLINETOTALINCL, (double) 0);
			fieldManager.Declare(FBUDGETLINETOTALTAXAMOUNTINV, (double) 0);
			fieldManager.Declare(FBUDGETLINETOTALTAXAMOUNTGRV, (double) 0);
			fieldManager.Declare(FBUDGETLINETOTALCOST, (double) 0);
			fieldManager.Declare(FLINETOTALEXCL, (double) 0);
			fieldManager.Declare(FLINETOTALINCL, (double) 0);
			fieldManager.Declare(FLINETOTALTAXAMOUNTINV, (double) 0);
			fieldManager.Declare(FLINETOTALEXCLTOINVOICE, (double) 0);
			fieldManager.Declare(FLINETOTALINCLTOINVOICE, (double) 0);
			fieldManager.Declare(FLINETOTALEXCLFOREIGN, (double) 0);
			fieldManager.Declare(FLINETOTALINCLFOREIGN, (double) 0);
			fieldManager.Declare(FLINETOTALTAXAMOUNTINVFOREIGN, (double) 0);
			fieldManager.Declare(FLINETOTALEXCLFOREIGNTOINVOICE, (double) 0);
			fieldManager.Declare(FLINETOTALINCLFOREIGNTOINVOICE, (double) 0);
			fieldManager.Declare(FLINETOTALTAXAMOUNTINVFOREIGNTOINVOICE, (double) 0);
			fieldManager.Declare(FLINETOTALTAXAMOUNTINVTOINVOICE, (double) 0);
			fieldManager.Declare(FLINETOTALEXCLINVOICED, (double) 0);
			fieldManager.Declare(FLINETOTALINCLINVOICED, (double) 0);
			fieldManager.Declare(FLINETOTALTAXAMOUNTINVINVOICED, (double) 0);
			fieldManager.Declare(FLINETOTALEXCLFOREIGNINVOICED, (double) 0);
			fieldManager.Declare(FLINETOTALINCLFOREIGNINVOICED, (double) 0);
			fieldManager.Declare(FLINETOTALTAXAMOUNTINVFOREIGNINVOICED, (double) 0);
			fieldManager.Declare(FLINETOTALCOST, (double) 0);
			fieldManager.Declare(FLINETOTALCOSTINVOICED, (double) 0);
			fieldManager.Declare(BPOSTED, false);
			fieldManager.Declare(BINVOICED, false);
			fieldManager.Declare(IJOBNUMID, 0);
			fieldManager.Declare(CINVNUMBER, string.Empty);
			fieldManager.Declare(CUSERNAME, string.Empty);
			fieldManager.Declare(IJOBSTOCKGROUPID, 0);
			fieldManager.Declare(ISERIALNUMBERGROUPID, 0);
			fieldManager.Declare(ISERIALNUMBERINVOICEDGROUPID, 0);
			fieldManager.Declare(ISERIALNUMBERTOINVOICEGROUPID, 0);
			fieldManager.Declare(CLINENOTES, string.Empty);
			fieldManager.Declare(IINVNUMID, 0L);
			fieldManager.Declare(BPICKED, false);
			fieldManager.Declare(FEXCHANGERATE, (double) 0);
			fieldManager.Declare(FUNITPRICEEXCLFOREIGN, (double) 0);
			fieldManager.Declare(FUNITPRICEINCLFOREIGN, (double) 0);
			fieldManager.Declare(FEXCHANGERATEGRV, (double) 0);
			fieldManager.Declare(FTAXAMOUNTGRVFOREIGN, (double) 0);
			fieldManager.Declare(FBUDGETUNITPRICEEXCLFOREIGN, (double) 0);
			fieldManager.Declare(FBUDGETUNITPRICEINCLFOREIGN, (double) 0);
			fieldManager.Declare(FBUDGETLINETOTALEXCLFOREIGN, (double) 0);
			fieldManager.Declare(FBUDGETLINETOTALINCLFOREIGN, (double) 0);
			fieldManager.Declare(FBUDGETLINETOTALTAXAMOUNTINVFOREIGN, (double) 0);
			fieldManager.Declare(FBUDGETLINETOTALTAXAMOUNTGRVFOREIGN, (double) 0);
			fieldManager.Declare(IGRVCURRENCYID, 0);
			fieldManager.Declare(ILINEREPID, 0);
			fieldManager.Declare(ILINEPROJECTID, 0);
			fieldManager.Declare(BCHARGECOM, false);
			fieldManager.Declare(IMFPID, 0);
			fieldManager.Declare(ILOTID, 0);
			fieldManager.Declare(CREFERENCE, string.Empty);
			fieldManager.Declare(IINVSETTLEMENTTERMSID, 0);
			fieldManager.Declare(IAPSETTLEMENTTERMSID, 0);
			fieldManager.Declare(IEUNOTCID, 0);
			fieldManager.Declare(ILINEID, 0);
			fieldManager.Declare(_BTBLJCTXLINES_IBRANCHID, 0);
			fieldManager.Declare(_BTBLJCTXLINES_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLJCTXLINES_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(_BTBLJCTXLINES_ICREATEDBRANCHID, 0);
			fieldManager.Declare(_BTBLJCTXLINES_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(_BTBLJCTXLINES_ICREATEDAGENTID, 0);
			fieldManager.Declare(_BTBLJCTXLINES_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(FTRANSWIPAVAILABLE, (double) 0);
			fieldManager.Declare(ISTOCKBINLOCATIONID, 0);
			fieldManager.Declare(IATTRIBUTEGROUPID, 0);
			fieldManager.Declare(XATTRIBUTE, null);
			fieldManager.Declare(FTRANSQTYLASTINVOICED, (double) 0);
			fieldManager.Declare(BFISCALINVOICED, false);
			fieldManager.Declare(FRECOMMENDEDRETAILPRICE, (double) 0);
			
			//specify read-only fields.
			fieldManager.Declare(IDJCTXLINES, 0L, true);
			
			tableName = TABLENAME;
			branchIDFieldName = _BTBLJCTXLINES_IBRANCHID;
			
		}
		
		public static DBJCTxLines GetRecord(long idJCTxLines)
		{
			#if(TRACE)
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JCTxLines from PK");
			#endif
			if (idJCTxLines == 0)
				throw new EvolutionDatabaseException("Cannot instantiate JCTxLines with idJCTxLines == 0");
			
			DBJCTxLines me = new DBJCTxLines();
			me.Get(idJCTxLines);
			return me;
		}
		
		public override void Get(long idJCTxLines)
		{
			string criteria = null;
			criteria = string.Format( @"
				idJCTxLines = {0} 
			", idJCTxLines);
			this.Get(criteria);
		}
		
		public override void Get(string criteria)
		{
			#if(TRACE)
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblJCTxLines");
			#endif
			
			SqlConnection connection = RecordWrapperBase.dbConn;
			
			SqlCommand command = new SqlCommand("select top 1 * from [_btblJCTxLines] where ", connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (string.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve _btblJCTxLines record without criteria");
			
			command.CommandText += criteria;
			
			if (connection == null)
				throw new EvolutionDatabaseException("Record (_btblJCTxLines) cannot be retrieved: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			
			SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
			if (!reader.HasRows)
			{
				reader.Close();
				throw new EvolutionDatabaseException("JCTxLines record with '{0}' was not found.", criteria.Trim());
			}
			
			try
			{
				reader.Read();
				this.readFields(reader);
			}
			finally
			{
				reader.Close();
			}
			
		}
		
		
		
		[System.Diagnostics.DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			
			#if(TRACE)
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblJCTxLines");
			#endif
			
			SqlConnection connection = RecordWrapperBase.dbConn;
			
			SqlCommand command = new SqlCommand("select top 1 idJCTxLines from [_btblJCTxLines] core " + joins +
			(filters.Length > 0 ? " where " + filters : string.Empty) +
			(order.Length > 0 ? " order by " + order : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			
			object result = null;
			
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			
			result = command.ExecuteScalar();
			if (result == null)
			{
				return -1;
			}
			else
			{
				return Convert.ToInt64(result);
			}
			
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			
			#if(TRACE)
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblJCTxLines");
			#endif
			
			SqlConnection connection = RecordWrapperBase.dbConn;
			
			SqlCommand command = new SqlCommand("select * from [_btblJCTxLines] core " + joins +
			(filters.Length > 0 ? " where " + filters : string.Empty) +
			(order.Length > 0 ? " order by " + order : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			SqlDataAdapter adap = new SqlDataAdapter();
			DataTable result = new DataTable();
			adap.SelectCommand = command;
			
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			
			adap.Fill(result);
			
			return result;
			
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			
			#if(TRACE)
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblJCTxLines");
			#endif
			
			SqlConnection connection = RecordWrapperBase.dbConn;
			
			SqlCommand command = new SqlCommand("", connection);
			
			StringBuilder query = new StringBuilder();
			query.Append("insert into [_btblJCTxLines] (\n");
			bool first = true;
			
			foreach (string fieldName in this.writableFields.FieldNames)
			{
				if (first)
				{
					query.Append("\t ");
				}
				else
				{
					query.Append("\t,");
				}
				
				query.Append(fieldName + "\n");
				first = false;
			}
			
			query.Append(")\nvalues (\n");
			first = true;
			
			foreach (string fieldName in this.writableFields.FieldNames)
			{
				if (first)
				{
					query.Append("\t @");
				}
				else
				{
					query.Append("\t,@");
				}
				
				query.Append(fieldName + "\n");
				first = false;
			}
			
			query.Append(")\nselect scope_identity() ");
			command.CommandText = query.ToString();
			
			foreach (string fieldName in this.writableFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (connection == null)
				throw new EvolutionDatabaseException("Record (_btblJCTxLines) cannot be inserted: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			rawFields[IDJCTXLINES] = Convert.ToInt64(command.ExecuteScalar());
			
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Update()
		{
			
			#if(TRACE)
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblJCTxLines");
			#endif
			
			if (this.modifiedFields.Count == 0) return; //don't update if there is nothing to do.
			
			SqlConnection connection = DatabaseContext.DBConnection;
			
			SqlCommand command = new SqlCommand("",connection);
			
			StringBuilder query = new StringBuilder();
			query.Append("update [_btblJCTxLines] set\n");
			
			bool first = true;
			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (first)
				{
					query.Append("\t ");
				}
				else
				{
					query.Append("\t,");
				}
				
				query.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			
			query.Append("where ");
			
			query.Append("idJCTxLines = @idJCTxLines\n");
			command.CommandText = query.ToString();
			
			foreach (string fieldName in this.modifiedFields.FieldNames)
			{
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == Defaults.NullDate)
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			command.Parameters.AddWithValue("@idJCTxLines", fields[IDJCTXLINES]);
			
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
			{
				if (command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
			
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete()
		{
			
			#if(TRACE)
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCTxLines");
			#endif
			
			SqlConnection connection = RecordWrapperBase.dbConn;
			
			SqlCommand command = new SqlCommand("", connection);
			
			StringBuilder query = new StringBuilder();
			query.Append("delete from [_btblJCTxLines] where ");
			
			bool first = true;
			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				if (!first)
					query.Append("\n\t and ");
				
				query.Append(fieldName + " = @" + fieldName + "\n");
				first = false;
			}
			
			command.CommandText = query.ToString();
			
			foreach (string fieldName in this.readOnlyFields.FieldNames)
			{
				command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
			
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
			{
				if (command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
			
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(long idJCTxLines)
		{
			
			#if(TRACE)
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblJCTxLines");
			#endif
			
			SqlConnection connection = RecordWrapperBase.dbConn;
			
			SqlCommand command = new SqlCommand("", connection);
			
			command.CommandText = @"delete from [_btblJCTxLines] 
				where idJCTxLines = @idJCTxLines ";
			
			command.Parameters.AddWithValue("@idJCTxLines", idJCTxLines);
			
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
			{			
				if (command.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
			}
			
		}
		
		public long idJCTxLines
		{
			get { return Convert.ToInt64(readOnlyFields[IDJCTXLINES]); }
			set { readOnlyFields[IDJCTXLINES] = value; }
		}
		
		public int iJCMasterID
		{
			get { return (int)fields[IJCMASTERID]; }
			set { fields[IJCMASTERID] = value; }
		}
		
		public int iJobTxTpID
		{
			get { return (int)fields[IJOBTXTPID]; }
			set { fields[IJOBTXTPID] = value; }
		}
		
		public int iSource
		{
			get { return (int)fields[ISOURCE]; }
			set { fields[ISOURCE] = value; }
		}
		
		public int iStockID
		{
			get { return (int)fields[ISTOCKID]; }
			set { fields[ISTOCKID] = value; }
		}
		
		public int iSupplierID
		{
			get { return (int)fields[ISUPPLIERID]; }
			set { fields[ISUPPLIERID] = value; }
		}
		
		public int iLedgerID
		{
			get { return (int)fields[ILEDGERID]; }
			set { fields[ILEDGERID] = value; }
		}
		
		public string cDescription
		{
			get { return (string)fields[CDESCRIPTION]; }
			set
			{
				if (value == null)
				{
					fields[CDESCRIPTION] = string.Empty;
					return;
				}
				else if (value.Length > 150)	throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_btblJCTxLines' accepts a maximum character length of 150.");
				fields[CDESCRIPTION] = value;
			}
		}
		
		public int iStatus
		{
			get { return (int)fields[ISTATUS]; }
			set { fields[ISTATUS] = value; }
		}
		
		public int iDuration
		{
			get { return (int)fields[IDURATION]; }
			set { fields[IDURATION] = value; }
		}
		
		public DateTime dStartDate
		{
			get { return fields[DSTARTDATE] != DBNull.Value ? (DateTime)fields[DSTARTDATE] : Defaults.NullDate; }
			set { fields[DSTARTDATE] = value; }
		}
		
		public DateTime dEndDate
		{
			get { return fields[DENDDATE] != DBNull.Value ? (DateTime)fields[DENDDATE] : Defaults.NullDate; }
			set { fields[DENDDATE] = value; }
		}
		
		public double fMainDiscount
		{
			get { return (double)fields[FMAINDISCOUNT]; }
			set { fields[FMAINDISCOUNT] = value; }
		}
		
		public double fUnitPriceExcl
		{
			get { return (double)fields[FUNITPRICEEXCL]; }
			set { fields[FUNITPRICEEXCL] = value; }
		}
		
		public double fUnitPriceIncl
		{
			get { return (double)fields[FUNITPRICEINCL]; }
			set { fields[FUNITPRICEINCL] = value; }
		}
		
		public double fUnitCost
		{
			get { return (double)fields[FUNITCOST]; }
			set { fields[FUNITCOST] = value; }
		}
		
		public double fLineDiscount
		{
			get { return (double)fields[FLINEDISCOUNT]; }
			set { fields[FLINEDISCOUNT] = value; }
		}
		
		public int iTaxTypeIDInv
		{
			get { return (int)fields[ITAXTYPEIDINV]; }
			set { fields[ITAXTYPEIDINV] = value; }
		}
		
		public double fTaxRateInv
		{
			get { return (double)fields[FTAXRATEINV]; }
			set { fields[FTAXRATEINV] = value; }
		}
		
		public double fTransQty
		{
			get { return (double)fields[FTRANSQTY]; }
			set { fields[FTRANSQTY] = value; }
		}
		
		public double fTransQtyToInvoice
		{
			get { return (double)fields[FTRANSQTYTOINVOICE]; }
			set { fields[FTRANSQTYTOINVOICE] = value; }
		}
		
		public double fTransQtyInvoiced
		{
			get { return (double)fields[FTRANSQTYINVOICED]; }
			set { fields[FTRANSQTYINVOICED] = value; }
		}
		
		public double fTransQtyAvailable
		{
			get { return (double)fields[FTRANSQTYAVAILABLE]; }
			set { fields[FTRANSQTYAVAILABLE] = value; }
		}
		
		public double fTransQtyAdjusted
		{
			get { return (double)fields[FTRANSQTYADJUSTED]; }
			set { fields[FTRANSQTYADJUSTED] = value; }
		}
		
		public int iUnitsOfMeasureStockingID
		{
			get { return (int)fields[IUNITSOFMEASURESTOCKINGID]; }
			set { fields[IUNITSOFMEASURESTOCKINGID] = value; }
		}
		
		public int iUnitsOfMeasureCategoryID
		{
			get { return (int)fields[IUNITSOFMEASURECATEGORYID]; }
			set { fields[IUNITSOFMEASURECATEGORYID] = value; }
		}
		
		public int iUnitsOfMeasureID
		{
			get { return (int)fields[IUNITSOFMEASUREID]; }
			set { fields[IUNITSOFMEASUREID] = value; }
		}
		
		public int iWarehouseID
		{
			get { return (int)fields[IWAREHOUSEID]; }
			set { fields[IWAREHOUSEID] = value; }
		}
		
		public int iPriceListNameID
		{
			get { return (int)fields[IPRICELISTNAMEID]; }
			set { fields[IPRICELISTNAMEID] = value; }
		}
		
		public int iTaxTypeIDGrv
		{
			get { return (int)fields[ITAXTYPEIDGRV]; }
			set { fields[ITAXTYPEIDGRV] = value; }
		}
		
		public double fTaxRateGrv
		{
			get { return (double)fields[FTAXRATEGRV]; }
			set { fields[FTAXRATEGRV] = value; }
		}
		
		public double fTaxAmountGrv
		{
			get { return (double)fields[FTAXAMOUNTGRV]; }
			set { fields[FTAXAMOUNTGRV] = value; }
		}
		
		public int iEmployeeID
		{
			get { return (int)fields[IEMPLOYEEID]; }
			set { fields[IEMPLOYEEID] = value; }
		}
		
		public double fBudgetUnitPriceExcl
		{
			get { return (double)fields[FBUDGETUNITPRICEEXCL]; }
			set { fields[FBUDGETUNITPRICEEXCL] = value; }
		}
		
		public double fBudgetUnitPriceIncl
		{
			get { return (double)fields[FBUDGETUNITPRICEINCL]; }
			set { fields[FBUDGETUNITPRICEINCL] = value; }
		}
		
		public double fBudgetUnitCost
		{
			get { return (double)fields[FBUDGETUNITCOST]; }
			set { fields[FBUDGETUNITCOST] = value; }
		}
		
		public double fBudgetLineTotalExcl
		{
			get { return (double)fields[FBUDGETLINETOTALEXCL]; }
			set { fields[FBUDGETLINETOTALEXCL] = value; }
		}
		
		public double fBudgetLineTotalIncl
		{
			get { return (double)fields[FBUDGETLINETOTALINCL]; }
			set { fields[FBUDGETLINETOTALINCL] = value; }
		}
		
		public double fBudgetLineTotalTaxAmountInv
		{
			get { return (double)fields[FBUDGETLINETOTALTAXAMOUNTINV]; }
			set { fields[FBUDGETLINETOTALTAXAMOUNTINV] = value; }
		}
		
		public double fBudgetLineTotalTaxAmountGrv
		{
			get { return (double)fields[FBUDGETLINETOTALTAXAMOUNTGRV]; }
			set { fields[FBUDGETLINETOTALTAXAMOUNTGRV] = value; }
		}
		
		public double fBudgetLineTotalCost
		{
			get { return (double)fields[FBUDGETLINETOTALCOST]; }
			set { fields[FBUDGETLINETOTALCOST] = value; }
		}
		
		public double fLineTotalExcl
		{
			get { return (double)fields[FLINETOTALEXCL]; }
			set { fields[FLINETOTALEXCL] = value; }
		}
		
		public double fLineTotalIncl
		{
			get { return (double)fields[FLINETOTALINCL]; }
			set { fields[FLINETOTALINCL] = value; }
		}
		
		public double fLineTotalTaxAmountInv
		{
			get { return (double)fields[FLINETOTALTAXAMOUNTINV]; }
			set { fields[FLINETOTALTAXAMOUNTINV] = value; }
		}
		
		public double fLineTotalExclToInvoice
		{
			get { return (double)fields[FLINETOTALEXCLTOINVOICE]; }
			set { fields[FLINETOTALEXCLTOINVOICE] = value; }
		}
		
		public double fLineTotalInclToInvoice
		{
			get { return (double)fields[FLINETOTALINCLTOINVOICE]; }
			set { fields[FLINETOTALINCLTOINVOICE] = value; }
		}
		
		public double fLineTotalExclForeign
		{
			get { return (double)fields[FLINETOTALEXCLFOREIGN]; }
			set { fields[FLINETOTALEXCLFOREIGN] = value; }
		}
		
		public double fLineTotalInclForeign
		{
			get { return (double)fields[FLINETOTALINCLFOREIGN]; }
			set { fields[FLINETOTALINCLFOREIGN] = value; }
		}
		
		public double fLineTotalTaxAmountInvForeign
		{
			get { return (double)fields[FLINETOTALTAXAMOUNTINVFOREIGN]; }
			set { fields[FLINETOTALTAXAMOUNTINVFOREIGN] = value; }
		}
		
		public double fLineTotalExclForeignToInvoice
		{
			get { return (double)fields[FLINETOTALEXCLFOREIGNTOINVOICE]; }
			set { fields[FLINETOTALEXCLFOREIGNTOINVOICE] = value; }
		}
		
		public double fLineTotalInclForeignToInvoice
		{
			get { return (double)fields[FLINETOTALINCLFOREIGNTOINVOICE]; }
			set { fields[FLINETOTALINCLFOREIGNTOINVOICE] = value; }
		}
		
		public double fLineTotalTaxAmountInvForeignToInvoice
		{
			get { return (double)fields[FLINETOTALTAXAMOUNTINVFOREIGNTOINVOICE]; }
			set { fields[FLINETOTALTAXAMOUNTINVFOREIGNTOINVOICE] = value; }
		}
		
		public double fLineTotalTaxAmountInvToInvoice
		{
			get { return (double)fields[FLINETOTALTAXAMOUNTINVTOINVOICE]; }
			set { fields[FLINETOTALTAXAMOUNTINVTOINVOICE] = value; }
		}
		
		public double fLineTotalExclInvoiced
		{
			get { return (double)fields[FLINETOTALEXCLINVOICED]; }
			set { fields[FLINETOTALEXCLINVOICED] = value; }
		}
		
		public double fLineTotalInclInvoiced
		{
			get { return (double)fields[FLINETOTALINCLINVOICED]; }
			set { fields[FLINETOTALINCLINVOICED] = value; }
		}
		
		public double fLineTotalTaxAmountInvInvoiced
		{
			get { return (double)fields[FLINETOTALTAXAMOUNTINVINVOICED]; }
			set { fields[FLINETOTALTAXAMOUNTINVINVOICED] = value; }
		}
		
		public double fLineTotalExclForeignInvoiced
		{
			get { return (double)fields[FLINETOTALEXCLFOREIGNINVOICED]; }
			set { fields[FLINETOTALEXCLFOREIGNINVOICED] = value; }
		}
		
		public double fLineTotalInclForeignInvoiced
		{
			get { return (double)fields[FLINETOTALINCLFOREIGNINVOICED]; }
			set { fields[FLINETOTALINCLFOREIGNINVOICED] = value; }
		}
		
		public double fLineTotalTaxAmountInvForeignInvoiced
		{
			get { return (double)fields[FLINETOTALTAXAMOUNTINVFOREIGNINVOICED]; }
			set { fields[FLINETOTALTAXAMOUNTINVFOREIGNINVOICED] = value; }
		}
		
		public double fLineTotalCost
		{
			get { return (double)fields[FLINETOTALCOST]; }
			set { fields[FLINETOTALCOST] = value; }
		}
		
		public double fLineTotalCostInvoiced
		{
			get { return (double)fields[FLINETOTALCOSTINVOICED]; }
			set { fields[FLINETOTALCOSTINVOICED] = value; }
		}
		
		public bool bPosted
		{
			get { return (bool)fields[BPOSTED]; }
			set { fields[BPOSTED] = value; }
		}
		
		public bool bInvoiced
		{
			get { return (bool)fields[BINVOICED]; }
			set { fields[BINVOICED] = value; }
		}
		
		public int iJobNumID
		{
			get { return (int)fields[IJOBNUMID]; }
			set { fields[IJOBNUMID] = value; }
		}
		
		public string cinvNumber
		{
			get { return (string)fields[CINVNUMBER]; }
			set
			{
				if (value == null)
				{
					fields[CINVNUMBER] = string.Empty;
					return;
				}
				else if (value.Length > 50)	throw new EvolutionDatabaseException("Property value could not be set. Database field 'cinvNumber' in table '_btblJCTxLines' accepts a maximum character length of 50.");
				fields[CINVNUMBER] = value;
			}
		}
		
		public string cUserName
		{
			get { return (string)fields[CUSERNAME]; }
			set
			{
				if (value == null)
				{
					fields[CUSERNAME] = string.Empty;
					return;
				}
				else if (value.Length > 50)	throw new EvolutionDatabaseException("Property value could not be set. Database field 'cUserName' in table '_btblJCTxLines' accepts a maximum character length of 50.");
				fields[CUSERNAME] = value;
			}
		}
		
		public int iJobStockGroupID
		{
			get { return (int)fields[IJOBSTOCKGROUPID]; }
			set { fields[IJOBSTOCKGROUPID] = value; }
		}
		
		public int iSerialNumberGroupID
		{
			get { return (int)fields[ISERIALNUMBERGROUPID]; }
			set { fields[ISERIALNUMBERGROUPID] = value; }
		}
		
		public int iSerialNumberInvoicedGroupID
		{
			get { return (int)fields[ISERIALNUMBERINVOICEDGROUPID]; }
			set { fields[ISERIALNUMBERINVOICEDGROUPID] = value; }
		}
		
		public int iSerialNumberToInvoiceGroupID
		{
			get { return (int)fields[ISERIALNUMBERTOINVOICEGROUPID]; }
			set { fields[ISERIALNUMBERTOINVOICEGROUPID] = value; }
		}
		
		public string cLineNotes
		{
			get { return (string)fields[CLINENOTES]; }
			set
			{
				if (value == null)
				{
					fields[CLINENOTES] = string.Empty;
					return;
				}
				else if (value.Length > 1024)	throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLineNotes' in table '_btblJCTxLines' accepts a maximum character length of 1024.");
				fields[CLINENOTES] = value;
			}
		}
		
		public long iInvNumID
		{
			get { return Convert.ToInt64(fields[IINVNUMID]); }
			set { fields[IINVNUMID] = value; }
		}
		
		public bool bPicked
		{
			get { return (bool)fields[BPICKED]; }
			set { fields[BPICKED] = value; }
		}
		
		public double fExchangeRate
		{
			get { return (double)fields[FEXCHANGERATE]; }
			set { fields[FEXCHANGERATE] = value; }
		}
		
		public double fUnitPriceExclForeign
		{
			get { return (double)fields[FUNITPRICEEXCLFOREIGN]; }
			set { fields[FUNITPRICEEXCLFOREIGN] = value; }
		}
		
		public double fUnitPriceInclForeign
		{
			get { return (double)fields[FUNITPRICEINCLFOREIGN]; }
			set { fields[FUNITPRICEINCLFOREIGN] = value; }
		}
		
		public double fExchangeRateGrv
		{
			get { return (double)fields[FEXCHANGERATEGRV]; }
			set { fields[FEXCHANGERATEGRV] = value; }
		}
		
		public double fTaxAmountGrvForeign
		{
			get { return (double)fields[FTAXAMOUNTGRVFOREIGN]; }
			set { fields[FTAXAMOUNTGRVFOREIGN] = value; }
		}
		
		public double fBudgetUnitPriceExclForeign
		{
			get { return (double)fields[FBUDGETUNITPRICEEXCLFOREIGN]; }
			set { fields[FBUDGETUNITPRICEEXCLFOREIGN] = value; }
		}
		
		public double fBudgetUnitPriceInclForeign
		{
			get { return (double)fields[FBUDGETUNITPRICEINCLFOREIGN]; }
			set { fields[FBUDGETUNITPRICEINCLFOREIGN] = value; }
		}
		
		public double fBudgetLineTotalExclForeign
		{
			get { return (double)fields[FBUDGETLINETOTALEXCLFOREIGN]; }
			set { fields[FBUDGETLINETOTALEXCLFOREIGN] = value; }
		}
		
		public double fBudgetLineTotalInclForeign
		{
			get { return (double)fields[FBUDGETLINETOTALINCLFOREIGN]; }
			set { fields[FBUDGETLINETOTALINCLFOREIGN] = value; }
		}
		
		public double fBudgetLineTotalTaxAmountInvForeign
		{
			get { return (double)fields[FBUDGETLINETOTALTAXAMOUNTINVFOREIGN]; }
			set { fields[FBUDGETLINETOTALTAXAMOUNTINVFOREIGN] = value; }
		}
		
		public double fBudgetLineTotalTaxAmountGrvForeign
		{
			get { return (double)fields[FBUDGETLINETOTALTAXAMOUNTGRVFOREIGN]; }
			set { fields[FBUDGETLINETOTALTAXAMOUNTGRVFOREIGN] = value; }
		}
		
		public int iGrvCurrencyID
		{
			get { return (int)fields[IGRVCURRENCYID]; }
			set { fields[IGRVCURRENCYID] = value; }
		}
		
		public int iLineRepID
		{
			get { return (int)fields[ILINEREPID]; }
			set { fields[ILINEREPID] = value; }
		}
		
		public int iLineProjectID
		{
			get { return (int)fields[ILINEPROJECTID]; }
			set { fields[ILINEPROJECTID] = value; }
		}
		
		public bool bChargeCom
		{
			get { return (bool)fields[BCHARGECOM]; }
			set { fields[BCHARGECOM] = value; }
		}
		
		public int iMFPID
		{
			get { return (int)fields[IMFPID]; }
			set { fields[IMFPID] = value; }
		}
		
		public int iLotID
		{
			get { return (int)fields[ILOTID]; }
			set { fields[ILOTID] = value; }
		}
		
		public string cReference
		{
			get { return (string)fields[CREFERENCE]; }
			set
			{
				if (value == null)
				{
					fields[CREFERENCE] = string.Empty;
					return;
				}
				else if (value.Length > 50)	throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference' in table '_btblJCTxLines' accepts a maximum character length of 50.");
				fields[CREFERENCE] = value;
			}
		}
		
		public int iInvSettlementTermsID
		{
			get { return (int)fields[IINVSETTLEMENTTERMSID]; }
			set { fields[IINVSETTLEMENTTERMSID] = value; }
		}
		
		public int iAPSettlementTermsID
		{
			get { return (int)fields[IAPSETTLEMENTTERMSID]; }
			set { fields[IAPSETTLEMENTTERMSID] = value; }
		}
		
		public int iEUNoTCID
		{
			get { return (int)fields[IEUNOTCID]; }
			set { fields[IEUNOTCID] = value; }
		}
		
		public int iLineID
		{
			get { return (int)fields[ILINEID]; }
			set { fields[ILINEID] = value; }
		}
		
		public int _btblJCTxLines_iBranchID
		{
			get { return (int)fields[_BTBLJCTXLINES_IBRANCHID]; }
			set { fields[_BTBLJCTXLINES_IBRANCHID] = value; }
		}
		
		public DateTime _btblJCTxLines_dCreatedDate
		{
			get { return fields[_BTBLJCTXLINES_DCREATEDDATE] != DBNull.Value ? (DateTime)fields[_BTBLJCTXLINES_DCREATEDDATE] : Defaults.NullDate; }
		}
		
		public DateTime _btblJCTxLines_dModifiedDate
		{
			get { return fields[_BTBLJCTXLINES_DMODIFIEDDATE] != DBNull.Value ? (DateTime)fields[_BTBLJCTXLINES_DMODIFIEDDATE] : Defaults.NullDate; }
		}
		
		public int _btblJCTxLines_iCreatedBranchID
		{
			get { return (int)fields[_BTBLJCTXLINES_ICREATEDBRANCHID]; }
		}
		
		public int _btblJCTxLines_iModifiedBranchID
		{
			get { return (int)fields[_BTBLJCTXLINES_IMODIFIEDBRANCHID]; }
		}
		
		public int _btblJCTxLines_iCreatedAgentID
		{
			get { return (int)fields[_BTBLJCTXLINES_ICREATEDAGENTID]; }
		}
		
		public int _btblJCTxLines_iModifiedAgentID
		{
			get { return (int)fields[_BTBLJCTXLINES_IMODIFIEDAGENTID]; }
		}
		
		public double fTransWIPAvailable
		{
			get { return (double)fields[FTRANSWIPAVAILABLE]; }
			set { fields[FTRANSWIPAVAILABLE] = value; }
		}
		
		public int iStockBinLocationID
		{
			get { return (int)fields[ISTOCKBINLOCATIONID]; }
			set { fields[ISTOCKBINLOCATIONID] = value; }
		}
		
		public int iAttributeGroupID
		{
			get { return (int)fields[IATTRIBUTEGROUPID]; }
			set { fields[IATTRIBUTEGROUPID] = value; }
		}
		
		public object xAttribute
		{
			get { return fields[XATTRIBUTE]; }
			set { fields[XATTRIBUTE] = value; }
		}
		
		public double fTransQtyLastInvoiced
		{
			get { return (double)fields[FTRANSQTYLASTINVOICED]; }
			set { fields[FTRANSQTYLASTINVOICED] = value; }
		}
		
		public bool bFiscalInvoiced
		{
			get { return (bool)fields[BFISCALINVOICED]; }
			set { fields[BFISCALINVOICED] = value; }
		}
		
		public double fRecommendedRetailPrice
		{
			get { return (double)fields[FRECOMMENDEDRETAILPRICE]; }
			set { fields[FRECOMMENDEDRETAILPRICE] = value; }
		}
		
		public override object Clone()
		{
			DBJCTxLines result = this.MemberwiseClone() as DBJCTxLines;
			result.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
			result.mapFieldManager();
			return result;
		}
		
	}
}
