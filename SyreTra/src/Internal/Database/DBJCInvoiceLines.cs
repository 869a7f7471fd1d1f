/*
 * Defines the in-memory shape of one _btblJCInvoiceLines row. The constructor declares every
 * column with a typed default, and the typed properties read and write those values through the
 * base class's field collections, which the SQL methods in the partial class also use. GetRecord
 * creates an instance and loads it by primary key through Get. String setters enforce the column
 * lengths and turn null into an empty string. Date getters turn DBNull into Defaults.NullDate, and
 * Insert and Update turn that sentinel back into NULL. Clone copies the object and gives the copy
 * its own field collection.
 */
using System;
using System.Data.SqlClient;
using SyreTra;

namespace SyreTra.Internal.Database 
{
    ///<summary>
    ///	Database table wrapping class for JCInvoiceLines.
    /// </summary>
    internal partial class DBJCInvoiceLines : RecordWrapperBase, ICacheable
    {
    	#region Constructors
    	/// <summary>
    	/// Declares each column with a default whose boxed type must match its property's cast:
    	/// ints as 0, doubles as 0.0, long keys as 0L. A value boxed as any other type would make
    	/// the unboxing getter throw InvalidCastException. After construction every field holds its
    	/// default until Get loads a row or a setter changes it.
    	/// </summary>
    	public DBJCInvoiceLines() {
    		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JCInvoiceLines");

    		// The key is declared here as a long and is declared again at the end of the
    		// constructor.
    		fieldManager.Declare(IDJCINVOICELINES, 0L);
    		fieldManager.Declare(IJOBNUMID, 0);
    		fieldManager.Declare(IJOBTXTPID, 0);
    		fieldManager.Declare(BADDED, false);
    		fieldManager.Declare(ISTOCKID, 0);
    		fieldManager.Declare(ISUPPLIERID, 0);
    		fieldManager.Declare(ILEDGERID, 0);
    		fieldManager.Declare(IEMPLOYEEID, 0);
    		fieldManager.Declare(CDESCRIPTION, string.Empty);
    		fieldManager.Declare(FQUANTITY, 0.0);
    		fieldManager.Declare(IUNITSOFMEASURESTOCKINGID, 0);
    		fieldManager.Declare(IUNITSOFMEASURECATEGORYID, 0);
    		fieldManager.Declare(IUNITSOFMEASUREID, 0);
    		fieldManager.Declare(FUNITPRICEEXCL, 0.0);
    		fieldManager.Declare(FUNITPRICEINCL, 0.0);
    		fieldManager.Declare(FUNITCOST, 0.0);
    		fieldManager.Declare(FLINEDISCOUNT, 0.0);
    		fieldManager.Declare(ITAXTYPEID, 0);
    		fieldManager.Declare(FTAXRATE, 0.0);
    		fieldManager.Declare(IWAREHOUSEID, 0);
    		fieldManager.Declare(IPRICELISTNAMEID, 0);
    		fieldManager.Declare(FLINETOTINCL, 0.0);
    		fieldManager.Declare(FLINETOTEXCL, 0.0);
    		fieldManager.Declare(FLINETOTINCLNODISC, 0.0);
    		fieldManager.Declare(FLINETOTEXCLNODISC, 0.0);
    		fieldManager.Declare(FLINETOTTAXAMOUNT, 0.0);
    		fieldManager.Declare(FLINETOTTAXAMOUNTNODISC, 0.0);
    		fieldManager.Declare(IJOBSTOCKGROUPID, 0);
    		fieldManager.Declare(ISERIALNUMBERGROUPID, 0);
    		fieldManager.Declare(ISOURCE, 0);
    		fieldManager.Declare(CLINENOTES, string.Empty);
    		fieldManager.Declare(FEXCHANGERATE, 0.0);
    		fieldManager.Declare(FUNITPRICEEXCLFOREIGN, 0.0);
    		fieldManager.Declare(FUNITPRICEINCLFOREIGN, 0.0);
    		fieldManager.Declare(FLINETOTINCLFOREIGN, 0.0);
    		fieldManager.Declare(FLINETOTEXCLFOREIGN, 0.0);
    		fieldManager.Declare(FLINETOTINCLNODISCFOREIGN, 0.0);
    		fieldManager.Declare(FLINETOTEXCLNODISCFOREIGN, 0.0);
    		fieldManager.Declare(FLINETOTTAXAMOUNTFOREIGN, 0.0);
    		fieldManager.Declare(FLINETOTTAXAMOUNTNODISCFOREIGN, 0.0);
    		fieldManager.Declare(ILINEREPID, 0);
    		fieldManager.Declare(ILINEPROJECTID, 0);
    		fieldManager.Declare(BCHARGECOM, false);
    		fieldManager.Declare(BLOTITEM, false);
    		fieldManager.Declare(ILOTID, 0);
    		fieldManager.Declare(CLOTNUMBER, string.Empty);
    		// Date columns start at Defaults.NullDate, which Insert and Update send to the
    		// database as NULL.
    		fieldManager.Declare(DLOTEXPIRYDATE, Defaults.NullDate);
    		fieldManager.Declare(CREFERENCE, string.Empty);
    		fieldManager.Declare(IAPSETTLEMENTTERMSID, 0);
    		fieldManager.Declare(IINVEUNOTCID, 0);
    		// Declared as a long to match its property, which also reads through Convert.ToInt64.
    		fieldManager.Declare(IJCTXLINESID, 0L);
    		fieldManager.Declare(_BTBLJCINVOICELINES_IBRANCHID, 0);
    		fieldManager.Declare(_BTBLJCINVOICELINES_DCREATEDDATE, Defaults.NullDate);
    		fieldManager.Declare(_BTBLJCINVOICELINES_DMODIFIEDDATE, Defaults.NullDate);
    		fieldManager.Declare(_BTBLJCINVOICELINES_ICREATEDBRANCHID, 0);
    		fieldManager.Declare(_BTBLJCINVOICELINES_IMODIFIEDBRANCHID, 0);
    		fieldManager.Declare(_BTBLJCINVOICELINES_ICREATEDAGENTID, 0);
    		fieldManager.Declare(_BTBLJCINVOICELINES_IMODIFIEDAGENTID, 0);
    		fieldManager.Declare(ISTOCKBINLOCATIONID, 0);
    		fieldManager.Declare(IATTRIBUTEGROUPID, 0);
    		// Starts as null; the xAttribute property returns it with no cast, so any value type
    		// is allowed.
    		fieldManager.Declare(XATTRIBUTE, null);
    		// Declared again, this time with a third argument of true. The idJCInvoiceLines
    		// property goes through readOnlyFields, and the instance Delete builds its where
    		// clause from readOnlyFields.
    		fieldManager.Declare(IDJCINVOICELINES, 0L, true);

    		// The base class receives the table name and the column holding the branch id.
    		tableName = DBJCInvoiceLines.TABLENAME;
            branchIDFieldName = DBJCInvoiceLines._BTBLJCINVOICELINES_IBRANCHID;
    	}

    	/// <summary>
    	/// Returns a loaded instance or throws. A key of 0 is rejected before any database access,
    	/// and a key with no row makes Get throw EvolutionDatabaseException, so an unloaded
    	/// instance is never returned.
    	/// </summary>
    	public static DBJCInvoiceLines GetRecord(long idJCInvoiceLines)
    	{
    		System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating JCInvoiceLines from PK");
    		if (idJCInvoiceLines == 0L) throw new EvolutionDatabaseException("Cannot instantiate JCInvoiceLines with idJCInvoiceLines == 0");

    		DBJCInvoiceLines toInit = new DBJCInvoiceLines();
    		toInit.Get(idJCInvoiceLines);
    		return toInit;
    	}
    	#endregion
    	#region Public Properties

    	/// <summary>
    	/// Read through Convert.ToInt64 so a key boxed as int, decimal or long all come back as
    	/// long. Writes go to readOnlyFields, which the instance Delete matches on.
    	/// </summary>
    	public  long idJCInvoiceLines
    	{
    		get { return Convert.ToInt64(readOnlyFields[IDJCINVOICELINES]); }
    		set { readOnlyFields[IDJCINVOICELINES] = value; }
    	}
    	public  int iJobNumID
    	{
    		// This and the other int, double and bool getters unbox directly, so the stored value
    		// must have exactly that type; for example, a boxed long in an int field throws.
    		get { return (int) fields[IJOBNUMID]; }
    		set { fields[IJOBNUMID] = value; }
    	}
    	public  int iJobTxTpID
    	{
    		get { return (int) fields[IJOBTXTPID]; }
    		set { fields[IJOBTXTPID] = value; }
    	}
    	public  bool bAdded
    	{
    		get { return (bool) fields[BADDED]; }
    		set { fields[BADDED] = value; }
    	}
    	public  int iStockID
    	{
    		get { return (int) fields[ISTOCKID]; }
    		set { fields[ISTOCKID] = value; }
    	}
    	public  int iSupplierID
    	{
    		get { return (int) fields[ISUPPLIERID]; }
    		set { fields[ISUPPLIERID] = value; }
    	}
    	public  int iLedgerID
    	{
    		get { return (int) fields[ILEDGERID]; }
    		set { fields[ILEDGERID] = value; }
    	}
    	public  int iEmployeeId
    	{
    		get { return (int) fields[IEMPLOYEEID]; }
    		set { fields[IEMPLOYEEID] = value; }
    	}
    	public  string cDescription
    	{
    		get { return (string) fields[CDESCRIPTION]; }
    		// Null is stored as an empty string. A value over 150 characters throws before
    		// assignment, so the field keeps its old value. For example, 150 characters are
    		// accepted and 151 throw.
    		set { 
     			if (value == null) {
    				value = string.Empty;
    			}
    			else if (value.Length > 150) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_btblJCInvoiceLines' accepts a maximum character length of 150.");
    			fields[CDESCRIPTION] = value; 
    		}
    	}
    	public  double fQuantity
    	{
    		get { return (double) fields[FQUANTITY]; }
    		set { fields[FQUANTITY] = value; }
    	}
    	public  int iUnitsOfMeasureStockingID
    	{
    		get { return (int) fields[IUNITSOFMEASURESTOCKINGID]; }
    		set { fields[IUNITSOFMEASURESTOCKINGID] = value; }
    	}
    	public  int iUnitsOfMeasureCategoryID
    	{
    		get { return (int) fields[IUNITSOFMEASURECATEGORYID]; }
    		set { fields[IUNITSOFMEASURECATEGORYID] = value; }
    	}
    	public  int iUnitsOfMeasureID
    	{
    		get { return (int) fields[IUNITSOFMEASUREID]; }
    		set { fields[IUNITSOFMEASUREID] = value; }
    	}
    	public  double fUnitPriceExcl
    	{
    		get { return (double) fields[FUNITPRICEEXCL]; }
    		set { fields[FUNITPRICEEXCL] = value; }
    	}
    	public  double fUnitPriceIncl
    	{
    		get { return (double) fields[FUNITPRICEINCL]; }
    		set { fields[FUNITPRICEINCL] = value; }
    	}
    	public  double fUnitCost
    	{
    		get { return (double) fields[FUNITCOST]; }
    		set { fields[FUNITCOST] = value; }
    	}
    	public  double fLineDiscount
    	{
    		get { return (double) fields[FLINEDISCOUNT]; }
    		set { fields[FLINEDISCOUNT] = value; }
    	}
    	public  int iTaxTypeID
    	{
    		get { return (int) fields[ITAXTYPEID]; }
    		set { fields[ITAXTYPEID] = value; }
    	}
    	public  double fTaxRate
    	{
    		get { return (double) fields[FTAXRATE]; }
    		set { fields[FTAXRATE] = value; }
    	}
    	public  int iWarehouseID
    	{
    		get { return (int) fields[IWAREHOUSEID]; }
    		set { fields[IWAREHOUSEID] = value; }
    	}
    	public  int iPriceListNameID
    	{
    		get { return (int) fields[IPRICELISTNAMEID]; }
    		set { fields[IPRICELISTNAMEID] = value; }
    	}
    	public  double fLineTotIncl
    	{
    		get { return (double) fields[FLINETOTINCL]; }
    		set { fields[FLINETOTINCL] = value; }
    	}
    	public  double fLineTotExcl
    	{
    		get { return (double) fields[FLINETOTEXCL]; }
    		set { fields[FLINETOTEXCL] = value; }
    	}
    	public  double fLineTotInclNoDisc
    	{
    		get { return (double) fields[FLINETOTINCLNODISC]; }
    		set { fields[FLINETOTINCLNODISC] = value; }
    	}
    	public  double fLineTotExclNoDisc
    	{
    		get { return (double) fields[FLINETOTEXCLNODISC]; }
    		set { fields[FLINETOTEXCLNODISC] = value; }
    	}
    	public  double fLineTotTaxAmount
    	{
    		get { return (double) fields[FLINETOTTAXAMOUNT]; }
    		set { fields[FLINETOTTAXAMOUNT] = value; }
    	}
    	public  double fLineTotTaxAmountNoDisc
    	{
    		get { return (double) fields[FLINETOTTAXAMOUNTNODISC]; }
    		set { fields[FLINETOTTAXAMOUNTNODISC] = value; }
    	}
    	public  int iJobStockGroupID
    	{
    		get { return (int) fields[IJOBSTOCKGROUPID]; }
    		set { fields[IJOBSTOCKGROUPID] = value; }
    	}
    	public  int iSerialNumberGroupID
    	{
    		get { return (int) fields[ISERIALNUMBERGROUPID]; }
    		set { fields[ISERIALNUMBERGROUPID] = value; }
    	}
    	public  int iSource
    	{
    		get { return (int) fields[ISOURCE]; }
    		set { fields[ISOURCE] = value; }
    	}
    	public  string cLineNotes
    	{
    		get { return (string) fields[CLINENOTES]; }
    		// Same rule as cDescription, with a limit of 1024 characters.
    		set { 
     			if (value == null) {
    				value = string.Empty;
    			}
    			else if (value.Length > 1024) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLineNotes' in table '_btblJCInvoiceLines' accepts a maximum character length of 1024.");
    			fields[CLINENOTES] = value; 
    		}
    	}
    	public  double fExchangeRate
    	{
    		get { return (double) fields[FEXCHANGERATE]; }
    		set { fields[FEXCHANGERATE] = value; }
    	}
    	public  double fUnitPriceExclForeign
    	{
    		get { return (double) fields[FUNITPRICEEXCLFOREIGN]; }
    		set { fields[FUNITPRICEEXCLFOREIGN] = value; }
    	}
    	public  double fUnitPriceInclForeign
    	{
    		get { return (double) fields[FUNITPRICEINCLFOREIGN]; }
    		set { fields[FUNITPRICEINCLFOREIGN] = value; }
    	}
    	public  double fLineTotInclForeign
    	{
    		get { return (double) fields[FLINETOTINCLFOREIGN]; }
    		set { fields[FLINETOTINCLFOREIGN] = value; }
    	}
    	public  double fLineTotExclForeign
    	{
    		get { return (double) fields[FLINETOTEXCLFOREIGN]; }
    		set { fields[FLINETOTEXCLFOREIGN] = value; }
    	}
    	public  double fLineTotInclNoDiscForeign
    	{
    		get { return (double) fields[FLINETOTINCLNODISCFOREIGN]; }
    		set { fields[FLINETOTINCLNODISCFOREIGN] = value; }
    	}
    	public  double fLineTotExclNoDiscForeign
    	{
    		get { return (double) fields[FLINETOTEXCLNODISCFOREIGN]; }
    		set { fields[FLINETOTEXCLNODISCFOREIGN] = value; }
    	}
    	public  double fLineTotTaxAmountForeign
    	{
    		get { return (double) fields[FLINETOTTAXAMOUNTFOREIGN]; }
    		set { fields[FLINETOTTAXAMOUNTFOREIGN] = value; }
    	}
    	public  double fLineTotTaxAmountNoDiscForeign
    	{
    		get { return (double) fields[FLINETOTTAXAMOUNTNODISCFOREIGN]; }
    		set { fields[FLINETOTTAXAMOUNTNODISCFOREIGN] = value; }
    	}
    	public  int iLineRepID
    	{
    		get { return (int) fields[ILINEREPID]; }
    		set { fields[ILINEREPID] = value; }
    	}
    	public  int iLineProjectID
    	{
    		get { return (int) fields[ILINEPROJECTID]; }
    		set { fields[ILINEPROJECTID] = value; }
    	}
    	public  bool bChargeCom
    	{
    		get { return (bool) fields[BCHARGECOM]; }
    		set { fields[BCHARGECOM] = value; }
    	}
    	public  bool bLotItem
    	{
    		get { return (bool) fields[BLOTITEM]; }
    		set { fields[BLOTITEM] = value; }
    	}
    	public  int iLotID
    	{
    		get { return (int) fields[ILOTID]; }
    		set { fields[ILOTID] = value; }
    	}
    	public  string cLotNumber
    	{
    		get { return (string) fields[CLOTNUMBER]; }
    		// Same rule as cDescription, with a limit of 50 characters.
    		set { 
     			if (value == null) {
    				value = string.Empty;
    			}
    			else if (value.Length > 50) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLotNumber' in table '_btblJCInvoiceLines' accepts a maximum character length of 50.");
    			fields[CLOTNUMBER] = value; 
    		}
    	}
    	public  DateTime dLotExpiryDate
    	{
    		// A database NULL comes back as Defaults.NullDate, so callers compare with the
    		// sentinel instead of handling DBNull.
    		get {
    		  if( fields[DLOTEXPIRYDATE] == DBNull.Value )
    			return Defaults.NullDate;
    		  else
    			return (DateTime) fields[DLOTEXPIRYDATE]; 
    		}
    		// Any DateTime is stored. Setting Defaults.NullDate makes Insert and Update write
    		// NULL.
    		set { fields[DLOTEXPIRYDATE] = value; }
    	}
    	public  string cReference
    	{
    		get { return (string) fields[CREFERENCE]; }
    		// Same rule as cDescription, with a limit of 20 characters.
    		set { 
     			if (value == null) {
    				value = string.Empty;
    			}
    			else if (value.Length > 20) throw new EvolutionDatabaseException("Property value could not be set. Database field 'cReference' in table '_btblJCInvoiceLines' accepts a maximum character length of 20.");
    			fields[CREFERENCE] = value; 
    		}
    	}
    	public  int iAPSettlementTermsID
    	{
    		get { return (int) fields[IAPSETTLEMENTTERMSID]; }
    		set { fields[IAPSETTLEMENTTERMSID] = value; }
    	}
    	public  int iInvEUNoTCID
    	{
    		get { return (int) fields[IINVEUNOTCID]; }
    		set { fields[IINVEUNOTCID] = value; }
    	}
    	public  long iJCTxLinesID
    	{
    		// Read through Convert.ToInt64, matching the long default declared in the constructor.
    		get { return Convert.ToInt64(fields[IJCTXLINESID]); }
    		set { fields[IJCTXLINESID] = value; }
    	}
    	/// <summary>
    	/// The constructor names this column as branchIDFieldName.
    	/// </summary>
    	public  int _btblJCInvoiceLines_iBranchID
    	{
    		get { return (int) fields[_BTBLJCINVOICELINES_IBRANCHID]; }
    		set { fields[_BTBLJCINVOICELINES_IBRANCHID] = value; }
    	}
    	public  DateTime _btblJCInvoiceLines_dCreatedDate
    	{
    		// Get-only; a database NULL reads as Defaults.NullDate.
    		get {
    		  if( fields[_BTBLJCINVOICELINES_DCREATEDDATE] == DBNull.Value )
    			return Defaults.NullDate;
    		  else
    			return (DateTime) fields[_BTBLJCINVOICELINES_DCREATEDDATE]; 
    		}
    	}
    	public  DateTime _btblJCInvoiceLines_dModifiedDate
    	{
    		// Get-only, with the same NULL-to-sentinel mapping as the created date.
    		get {
    		  if( fields[_BTBLJCINVOICELINES_DMODIFIEDDATE] == DBNull.Value )
    			return Defaults.NullDate;
    		  else
    			return (DateTime) fields[_BTBLJCINVOICELINES_DMODIFIEDDATE]; 
    		}
    	}
    	public  int _btblJCInvoiceLines_iCreatedBranchID
    	{
    		// This one and the next three audit ids have no setter here, so they are only changed
    		// through the field collection itself.
    		get { return (int) fields[_BTBLJCINVOICELINES_ICREATEDBRANCHID]; }
    	}
    	public  int _btblJCInvoiceLines_iModifiedBranchID
    	{
    		get { return (int) fields[_BTBLJCINVOICELINES_IMODIFIEDBRANCHID]; }
    	}
    	public  int _btblJCInvoiceLines_iCreatedAgentID
    	{
    		get { return (int) fields[_BTBLJCINVOICELINES_ICREATEDAGENTID]; }
    	}
    	public  int _btblJCInvoiceLines_iModifiedAgentID
    	{
    		get { return (int) fields[_BTBLJCINVOICELINES_IMODIFIEDAGENTID]; }
    	}
    	public  int iStockBinLocationID
    	{
    		get { return (int) fields[ISTOCKBINLOCATIONID]; }
    		set { fields[ISTOCKBINLOCATIONID] = value; }
    	}
    	public  int iAttributeGroupID
    	{
    		get { return (int) fields[IATTRIBUTEGROUPID]; }
    		set { fields[IATTRIBUTEGROUPID] = value; }
    	}
    	public  object xAttribute
    	{
    		// Returned and stored as object with no cast or conversion.
    		get { return fields[XATTRIBUTE]; }
    		set { fields[XATTRIBUTE] = value; }
    	}
    	#endregion
    	public override object Clone() {
    		// MemberwiseClone alone would leave both objects sharing one fieldManager, so changes
    		// to one would show in the other.
    		DBJCInvoiceLines clone = this.MemberwiseClone() as DBJCInvoiceLines;
    		clone.fieldManager = (FieldCollectionManager) this.fieldManager.Clone();
    		// mapFieldManager runs on the copy only after its fieldManager has been replaced, so
    		// whatever it sets up comes from the copy's own collection and not the original's.
    		clone.mapFieldManager();
    		return clone;
    	}
    }
}
