/*
 * Maps one row of the StkItem table onto a set of named fields and moves it to and from SQL Server
 * with ADO.NET commands. The constructor declares every column with a default value, declares
 * StockLink a second time as read-only, and names the table and its branch column. Get fills the
 * fields from the first row matching a WHERE clause, and the typed properties then read and write
 * those fields under null and length rules. Insert writes the writable fields and stores the new
 * identity as StockLink, Update writes only the modified fields keyed by StockLink, and Delete
 * removes the row by its read-only key. GetID, List and Delete(int) are static and need no
 * instance; every command joins DatabaseContext.DBTransaction when one exists and uses
 * DatabaseContext.DefaultCommandTimeout.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Database table wrapper for the <c>StkItem</c> table.
	/// </summary>
	/// <example>
	/// To use this class to <see cref="List"/> results:
	/// <code>
	/// DataTable dtTable;
	/// dtTable = DBStkItem.List("", "");
	/// </code>
	/// </example>
	internal class DBStkItem : RecordWrapperBase, ICacheable
	{
		#region Table and Field Declarations
		/// <summary>The table name in the database.</summary>
		public const string TABLENAME = "StkItem";

		/// <summary>StockLink</summary>
		public const string STOCKLINK = "StockLink";

		/// <summary>Code</summary>
		public const string CODE = "Code";
		
		/// <summary>Description_1</summary>
		public const string DESCRIPTION_1 = "Description_1";
		
		/// <summary>Description_2</summary>
		public const string DESCRIPTION_2 = "Description_2";
		
		/// <summary>Description_3</summary>
		public const string DESCRIPTION_3 = "Description_3";
		
		/// <summary>ServiceItem</summary>
		public const string SERVICEITEM = "ServiceItem";
		
		/// <summary>ItemActive</summary>
		public const string ITEMACTIVE = "ItemActive";
		
		/// <summary>WhseItem</summary>
		public const string WHSEITEM = "WhseItem";
		
		/// <summary>SerialItem</summary>
		public const string SERIALITEM = "SerialItem";
		
		/// <summary>DuplicateSN</summary>
		public const string DUPLICATESN = "DuplicateSN";
		
		/// <summary>StrictSN</summary>
		public const string STRICTSN = "StrictSN";
		
		/// <summary>BomCode</summary>
		public const string BOMCODE = "BomCode";
		
		/// <summary>SMtrxCol</summary>
		public const string SMTRXCOL = "SMtrxCol";
		
		/// <summary>PMtrxCol</summary>
		public const string PMTRXCOL = "PMtrxCol";
		
		/// <summary>cModel</summary>
		public const string CMODEL = "cModel";
		
		/// <summary>cRevision</summary>
		public const string CREVISION = "cRevision";
		
		/// <summary>cComponent</summary>
		public const string CCOMPONENT = "cComponent";
		
		/// <summary>dDateReleased</summary>
		public const string DDATERELEASED = "dDateReleased";
		
		/// <summary>dStkitemTimeStamp</summary>
		public const string DSTKITEMTIMESTAMP = "dStkitemTimeStamp";
		
		/// <summary>iInvSegValue1ID</summary>
		public const string IINVSEGVALUE1ID = "iInvSegValue1ID";
		
		/// <summary>iInvSegValue2ID</summary>
		public const string IINVSEGVALUE2ID = "iInvSegValue2ID";
		
		/// <summary>iInvSegValue3ID</summary>
		public const string IINVSEGVALUE3ID = "iInvSegValue3ID";
		
		/// <summary>iInvSegValue4ID</summary>
		public const string IINVSEGVALUE4ID = "iInvSegValue4ID";
		
		/// <summary>iInvSegValue5ID</summary>
		public const string IINVSEGVALUE5ID = "iInvSegValue5ID";
		
		/// <summary>iInvSegValue6ID</summary>
		public const string IINVSEGVALUE6ID = "iInvSegValue6ID";
		
		/// <summary>iInvSegValue7ID</summary>
		public const string IINVSEGVALUE7ID = "iInvSegValue7ID";
		
		/// <summary>cExtDescription</summary>
		public const string CEXTDESCRIPTION = "cExtDescription";
		
		/// <summary>cSimpleCode</summary>
		public const string CSIMPLECODE = "cSimpleCode";
		
		/// <summary>bCommissionItem</summary>
		public const string BCOMMISSIONITEM = "bCommissionItem";
		
		/// <summary>bLotItem</summary>
		public const string BLOTITEM = "bLotItem";
		
		/// <summary>iLotStatus</summary>
		public const string ILOTSTATUS = "iLotStatus";
		
		/// <summary>bLotMustExpire</summary>
		public const string BLOTMUSTEXPIRE = "bLotMustExpire";
		
		/// <summary>iItemCostingMethod</summary>
		public const string IITEMCOSTINGMETHOD = "iItemCostingMethod";
		
		/// <summary>iEUCommodityID</summary>
		public const string IEUCOMMODITYID = "iEUCommodityID";
		
		/// <summary>iEUSupplementaryUnitID</summary>
		public const string IEUSUPPLEMENTARYUNITID = "iEUSupplementaryUnitID";
		
		/// <summary>fNetMass</summary>
		public const string FNETMASS = "fNetMass";
		
		/// <summary>iUOMStockingUnitID</summary>
		public const string IUOMSTOCKINGUNITID = "iUOMStockingUnitID";
		
		/// <summary>iUOMDefPurchaseUnitID</summary>
		public const string IUOMDEFPURCHASEUNITID = "iUOMDefPurchaseUnitID";
		
		/// <summary>iUOMDefSellUnitID</summary>
		public const string IUOMDEFSELLUNITID = "iUOMDefSellUnitID";
		
		/// <summary>fStockGPPercent</summary>
		public const string FSTOCKGPPERCENT = "fStockGPPercent";
		
		/// <summary>cEachDescription</summary>
		public const string CEACHDESCRIPTION = "cEachDescription";
		
		/// <summary>cMeasurement</summary>
		public const string CMEASUREMENT = "cMeasurement";
		
		/// <summary>fBuyLength</summary>
		public const string FBUYLENGTH = "fBuyLength";
		
		/// <summary>fBuyWidth</summary>
		public const string FBUYWIDTH = "fBuyWidth";
		
		/// <summary>fBuyHeight</summary>
		public const string FBUYHEIGHT = "fBuyHeight";
		
		/// <summary>fBuyArea</summary>
		public const string FBUYAREA = "fBuyArea";
		
		/// <summary>fBuyVolume</summary>
		public const string FBUYVOLUME = "fBuyVolume";
		
		/// <summary>cBuyWeight</summary>
		public const string CBUYWEIGHT = "cBuyWeight";
		
		/// <summary>cBuyUnit</summary>
		public const string CBUYUNIT = "cBuyUnit";
		
		/// <summary>fSellLength</summary>
		public const string FSELLLENGTH = "fSellLength";
		
		/// <summary>fSellWidth</summary>
		public const string FSELLWIDTH = "fSellWidth";
		
		/// <summary>fSellHeight</summary>
		public const string FSELLHEIGHT = "fSellHeight";
		
		/// <summary>fSellArea</summary>
		public const string FSELLAREA = "fSellArea";
		
		/// <summary>fSellVolume</summary>
		public const string FSELLVOLUME = "fSellVolume";
		
		/// <summary>cSellWeight</summary>
		public const string CSELLWEIGHT = "cSellWeight";
		
		/// <summary>cSellUnit</summary>
		public const string CSELLUNIT = "cSellUnit";
		
		/// <summary>bOverrideSell</summary>
		public const string BOVERRIDESELL = "bOverrideSell";
		
		/// <summary>bUOMItem</summary>
		public const string BUOMITEM = "bUOMItem";
		
		/// <summary>bDimensionItem</summary>
		public const string BDIMENSIONITEM = "bDimensionItem";
		
		/// <summary>bVASItem</summary>
		public const string BVASITEM = "bVASItem";
		
		/// <summary>bAirtimeItem</summary>
		public const string BAIRTIMEITEM = "bAirtimeItem";
		
		/// <summary>iAttributeGroupID</summary>
		public const string IATTRIBUTEGROUPID = "iAttributeGroupID";
		
		/// <summary>xAttribute</summary>
		public const string XATTRIBUTE = "xAttribute";
		
		/// <summary>StkItem_iBranchID</summary>
		public const string STKITEM_IBRANCHID = "StkItem_iBranchID";
		
		/// <summary>StkItem_dCreatedDate</summary>
		public const string STKITEM_DCREATEDDATE = "StkItem_dCreatedDate";
		
		/// <summary>StkItem_dModifiedDate</summary>
		public const string STKITEM_DMODIFIEDDATE = "StkItem_dModifiedDate";
		
		/// <summary>StkItem_iCreatedBranchID</summary>
		public const string STKITEM_ICREATEDBRANCHID = "StkItem_iCreatedBranchID";
		
		/// <summary>StkItem_iModifiedBranchID</summary>
		public const string STKITEM_IMODIFIEDBRANCHID = "StkItem_iModifiedBranchID";
		
		/// <summary>StkItem_iCreatedAgentID</summary>
		public const string STKITEM_ICREATEDAGENTID = "StkItem_iCreatedAgentID";
		
		/// <summary>StkItem_iModifiedAgentID</summary>
		public const string STKITEM_IMODIFIEDAGENTID = "StkItem_iModifiedAgentID";
		
		/// <summary>bSyncToSOT</summary>
		public const string BSYNCTOSOT = "bSyncToSOT";
		
		/// <summary>iMajorIndustryCodeID</summary>
		public const string IMAJORINDUSTRYCODEID = "iMajorIndustryCodeID";

		/// <summary>bImportedServices</summary>
		public const string BIMPORTEDSERVICES = "bImportedServices";

		#endregion // Table and Field Declarations

		/// <summary>
		/// Initialised a new <see cref="DBStkItem"/> database wrapper object.
		/// </summary>
		public DBStkItem() : base()
		{
			// Trace output appears only when Defaults.TraceSwitch is at verbose level; every
			// method in this class starts the same way.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StkItem");

			#region Initialise Fields
			// Each column is declared with the value a new, unloaded record holds: 0 for integer
			// columns, empty string for text, false for bit columns, 0.0 for floating columns and
			// Defaults.NullDate for dates. The getters below cast the stored object directly to
			// the property's type, so a default here must have exactly that type, for example 0
			// and not 0.0 for an Int32 property.
			fieldManager.Declare(STOCKLINK, 0);
			fieldManager.Declare(CODE, string.Empty);
			fieldManager.Declare(DESCRIPTION_1, string.Empty);
			fieldManager.Declare(DESCRIPTION_2, string.Empty);
			fieldManager.Declare(DESCRIPTION_3, string.Empty);
			fieldManager.Declare(SERVICEITEM, false);
			fieldManager.Declare(ITEMACTIVE, false);
			fieldManager.Declare(WHSEITEM, false);
			fieldManager.Declare(SERIALITEM, false);
			fieldManager.Declare(DUPLICATESN, false);
			fieldManager.Declare(STRICTSN, false);
			fieldManager.Declare(BOMCODE, string.Empty);
			fieldManager.Declare(SMTRXCOL, 0);
			fieldManager.Declare(PMTRXCOL, 0);
			fieldManager.Declare(CMODEL, string.Empty);
			fieldManager.Declare(CREVISION, string.Empty);
			fieldManager.Declare(CCOMPONENT, string.Empty);
			// Dates start as Defaults.NullDate, not null. Insert and Update send that exact value
			// as DBNull, and the date getters turn DBNull back into it, so NullDate stands for an
			// empty date throughout this class.
			fieldManager.Declare(DDATERELEASED, Defaults.NullDate);
			fieldManager.Declare(DSTKITEMTIMESTAMP, Defaults.NullDate);
			fieldManager.Declare(IINVSEGVALUE1ID, 0);
			fieldManager.Declare(IINVSEGVALUE2ID, 0);
			fieldManager.Declare(IINVSEGVALUE3ID, 0);
			fieldManager.Declare(IINVSEGVALUE4ID, 0);
			fieldManager.Declare(IINVSEGVALUE5ID, 0);
			fieldManager.Declare(IINVSEGVALUE6ID, 0);
			fieldManager.Declare(IINVSEGVALUE7ID, 0);
			fieldManager.Declare(CEXTDESCRIPTION, string.Empty);
			fieldManager.Declare(CSIMPLECODE, string.Empty);
			fieldManager.Declare(BCOMMISSIONITEM, false);
			fieldManager.Declare(BLOTITEM, false);
			fieldManager.Declare(ILOTSTATUS, 0);
			fieldManager.Declare(BLOTMUSTEXPIRE, false);
			fieldManager.Declare(IITEMCOSTINGMETHOD, 0);
			fieldManager.Declare(IEUCOMMODITYID, 0);
			fieldManager.Declare(IEUSUPPLEMENTARYUNITID, 0);
			// This and the dimension fields use 0.0 so the stored object is a double, matching the
			// (System.Double) casts in their getters; a boxed int 0 would not unbox as double.
			fieldManager.Declare(FNETMASS, 0.0);
			fieldManager.Declare(IUOMSTOCKINGUNITID, 0);
			fieldManager.Declare(IUOMDEFPURCHASEUNITID, 0);
			fieldManager.Declare(IUOMDEFSELLUNITID, 0);
			// fStockGPPercent starts as null, unlike the other numeric columns, and its getter is
			// the only numeric one that maps null and DBNull to 0.0.
			fieldManager.Declare(FSTOCKGPPERCENT, null);
			fieldManager.Declare(CEACHDESCRIPTION, string.Empty);
			fieldManager.Declare(CMEASUREMENT, string.Empty);
			fieldManager.Declare(FBUYLENGTH, 0.0);
			fieldManager.Declare(FBUYWIDTH, 0.0);
			fieldManager.Declare(FBUYHEIGHT, 0.0);
			fieldManager.Declare(FBUYAREA, 0.0);
			fieldManager.Declare(FBUYVOLUME, 0.0);
			// cBuyWeight and cSellWeight are declared with 0.0 and exposed as System.Double
			// properties, so they hold numbers and have no length check.
			fieldManager.Declare(CBUYWEIGHT, 0.0);
			fieldManager.Declare(CBUYUNIT, string.Empty);
			fieldManager.Declare(FSELLLENGTH, 0.0);
			fieldManager.Declare(FSELLWIDTH, 0.0);
			fieldManager.Declare(FSELLHEIGHT, 0.0);
			fieldManager.Declare(FSELLAREA, 0.0);
			fieldManager.Declare(FSELLVOLUME, 0.0);
			fieldManager.Declare(CSELLWEIGHT, 0.0);
			fieldManager.Declare(CSELLUNIT, string.Empty);
			fieldManager.Declare(BOVERRIDESELL, false);
			fieldManager.Declare(BUOMITEM, false);
			fieldManager.Declare(BDIMENSIONITEM, false);
			fieldManager.Declare(BVASITEM, false);
			fieldManager.Declare(BAIRTIMEITEM, false);
			fieldManager.Declare(IATTRIBUTEGROUPID, 0);
			// xAttribute starts as null and its property passes the stored object through untyped,
			// with no cast and no null mapping.
			fieldManager.Declare(XATTRIBUTE, null);
			fieldManager.Declare(STKITEM_IBRANCHID, 0);
			// The created and modified audit columns are declared so they are loaded with the row,
			// but their properties below have getters only.
			fieldManager.Declare(STKITEM_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(STKITEM_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(STKITEM_ICREATEDBRANCHID, 0);
			fieldManager.Declare(STKITEM_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(STKITEM_ICREATEDAGENTID, 0);
			fieldManager.Declare(STKITEM_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(BSYNCTOSOT, false);
			fieldManager.Declare(IMAJORINDUSTRYCODEID, 0);
			fieldManager.Declare(BIMPORTEDSERVICES, false);

			//make readonly - only way to set is to 
			//use special syntax.
			fieldManager.Declare(STOCKLINK, 0, true);
			#endregion // Initialise Fields

			// StockLink was declared twice above, the second time with true; the StockLink
			// property and Delete both go through readOnlyFields, while Update reads the key from
			// fields. The table name and branch column are set after the declarations;
			// StkItem_iBranchID is the column given as the branch field.
			tableName = TABLENAME;
			branchIDFieldName = STKITEM_IBRANCHID;
		}

		/// <summary>
		/// Returns a new <see cref="DBStkItem"/> Database Wrapper for the <paramref name="stockLink"/>.
		/// </summary>
		/// <param name="stockLink">PK of the record</param>
		/// <exception cref="EvolutionDatabaseException">When a record has not been found.</exception>
		public static DBStkItem GetRecord(int stockLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating StkItem from PK");
			// Zero is rejected before any database work, so a default or unsaved key fails fast;
			// negative values are not checked and go on to Get.
			if (stockLink == 0)
				throw new EvolutionDatabaseException("Cannot instantiate StkItem with stockLink == 0");

			// Constructing first declares all fields with their defaults, then Get overwrites them
			// from the row; if Get throws, nothing is returned to the caller.
			DBStkItem retVal = new DBStkItem();
			retVal.Get(stockLink);
			return retVal;
		}

		#region RecordWrapperBase implementation
		/// <summary>
		/// Gets the record where <c>StockLink</c> matches the parameter.
		/// </summary>
		/// <param name="stockLink">Primary key to the record to select.</param>
		/// <exception cref="EvolutionDatabaseException">
		/// <para>If the record cannot be found.</para>
		/// <para>If the connection has not been established.</para>
		/// </exception>
		public override void Get(int stockLink)
		{
			// With stockLink 42 the criteria reads "StockLink = 42" wrapped in newlines and tabs;
			// the whitespace is harmless in SQL, and Get(string) trims it for the not-found
			// message. Because stockLink is an int, the formatted text holds only digits and an
			// optional minus sign.
			string criteria = null;
			criteria = string.Format(@"
				StockLink = {0} 
			", stockLink);
			// The named argument sends the call to the string overload, which builds and runs the
			// query.
			Get(criteria: criteria);
		}

		/// <summary>
		/// Get a record for the supplied WHERE criteria.
		/// </summary>
		/// <param name="criteria">The WHERE clause of the SqlCommand</param>
		/// <exception cref="EvolutionException">
		/// If no criteria are supplied.
		/// </exception>
		/// <exception cref="EvolutionDatabaseException">
		/// <para>If the connection could not be established.</para>
		/// <para>If the record could not be found.</para>
		/// </exception>
		public override void Get (string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting StkItem");
			// The connection may be null here; it is checked below, after the command is built,
			// since SqlCommand accepts a null connection at construction.
			System.Data.SqlClient.SqlConnection conn = dbConn;   
			// The text ends at "where " and is completed by appending criteria exactly as given,
			// so the caller must pass a full T-SQL condition on StkItem's columns; there is no
			// table alias here, unlike GetID and List. With top 1, if several rows match, only the
			// first the server returns is read, in no defined order.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("select top 1 * from [StkItem] where ", conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Null or empty criteria throws EvolutionException, not EvolutionDatabaseException,
			// before the connection is used, so a bare "where " is never executed.
			if (String.IsNullOrEmpty(criteria))
				throw new EvolutionException("Cannot retrieve StkItem record without criteria");
			
			cmd.CommandText += criteria;

			if (conn == null)
				throw new EvolutionDatabaseException("Record (StkItem) cannot be retrieved: database connection has not been initialised.");
			// Only a closed connection is opened; an open one is reused, and nothing in this
			// method closes the connection afterwards.
			if (conn.State == ConnectionState.Closed) conn.Open();
			// SqlClient requires a command on a connection with a pending local transaction to
			// carry that transaction, otherwise executing it throws InvalidOperationException;
			// enlisting also lets the read see changes made earlier in the same transaction.
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// SingleRow tells the provider only one row is wanted, which fits the top 1 in the
			// query.
			System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader (CommandBehavior.SingleRow);

			// HasRows is tested before Read so the not-found case can be reported with its
			// criteria, for example "StkItem record with 'StockLink = 42' was not found."
			if (!rdr.HasRows)
			{
				//always close a reader first - seems to throw nasty exception otherwise.
				rdr.Close();
		  
				throw new EvolutionDatabaseException(
					"StkItem record with '{0}' was not found.",
					criteria.Trim());
			}

			// Read is not checked because HasRows already proved a row exists; the finally closes
			// the reader even if readFields throws, so the connection is free for the next
			// command.
			try
			{
			  rdr.Read();
			  readFields(rdr);
			}
			finally
			{
				rdr.Close();
			}
		}
		#endregion // RecordWrapperBase implementation

		#region Methods
		/// <summary>
		/// Gets an ID based on a WHERE condition.
		/// </summary>
		/// <param name="criteria">Criteria for selection.</param>
		/// <returns>
		/// An integer.  If no records are found, -1 is returned.
		/// </returns>
		/// <remarks>
		/// If resultset segmentation is necessary, <see cref="GetID(string,string,string)"/> must be used.
		/// </remarks>
		/// <exception cref="EvolutionDatabaseException">
		/// Database connection could not be established.
		/// </exception>
		[DebuggerStepThrough]
		public static int GetID (string criteria)
		{
			// Empty joins and order give "select top 1 StockLink from [StkItem] core where
			// <criteria>", or no WHERE at all when criteria is empty; criteria must not be null,
			// as the overload reads its Length.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Overload of <see cref="GetID(string)"/> that allows for join and ordering clauses.
		/// </summary>
		/// <param name="joins">Additional table joins.</param>
		/// <param name="filters">Criteria for selection. Optional.</param>
		/// <param name="order">Ordering of results. Optional.</param>
		/// <returns>
		/// An integer.  If no records are found, -1 is returned.
		/// </returns>
		/// <exception cref="EvolutionDatabaseException">
		/// Database connection could not be established.
		/// </exception>
		[DebuggerStepThrough]
		public static int GetID (string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from StkItem");

			System.Data.SqlClient.SqlConnection conn = dbConn;
			// joins is appended straight after the alias core, so it should start with a join
			// keyword and may refer to core.Column; empty filters or order leave out their clause.
			// With joins "", filters "core.Code = 'A1'" and order "core.Code" the text is "select
			// top 1 StockLink from [StkItem] core  where core.Code = 'A1' order by core.Code". A
			// null joins concatenates as empty, but a null filters or order throws
			// NullReferenceException at Length.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand ("select top 1 StockLink from [StkItem] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// The connection check runs after the command is built but before anything is sent.
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			object val = null;
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;

			// ExecuteScalar returns the first column of the first row, or null when no row
			// matches, which becomes the -1 result.
			val = cmd.ExecuteScalar();

			if (val == null)
			{
				return -1;
			}
			else
			{
				// The direct cast unboxes the value, so StockLink must come back from the server
				// as a SQL int, which maps to System.Int32.
				return (int) val;
			}
		}

		/// <summary>
		/// Builds and executes a select command for the supplied WHERE criteria
		/// </summary>
		/// <param name="joins">Joins</param>
		/// <param name="filters">Where criteria that must be applied. Optional.</param>
		/// <returns>
		/// A non-null <see cref="DataTable"/>.
		/// </returns>
		/// <remarks>
		/// If resultset segmentation is necessary, <see cref="List(string,string,string)"/> must be used.
		/// </remarks>
		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters)
		{
			// With an empty order the rows come back in whatever order the server returns them.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Overload of <see cref="List(string,string)"/> that allows for specification of 
		/// ordering of the result set.
		/// </summary>
		/// <param name="joins">Joins</param>
		/// <param name="filters">Filters</param>
		/// <param name="order">Ordering of results.</param>
		/// <returns>A filled <see cref="DataTable"/></returns>
		[DebuggerStepThrough]
		public static System.Data.DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing StkItem");
			System.Data.SqlClient.SqlConnection conn = dbConn;
			// The text is built the same way as in GetID, with the same alias, null and empty
			// rules; with joins present, select * also returns the joined tables' columns, so the
			// DataTable can hold more than StkItem's columns.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand ("select * from [StkItem] core " + joins + (filters.Length > 0 ? " where " + filters : string.Empty) + (order.Length > 0 ? " order by " + order : string.Empty), conn);
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// There is no null check or Open here: SqlDataAdapter.Fill opens a closed connection
			// itself and closes it again afterwards, and leaves an already-open connection open.
			System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter ();
			System.Data.DataTable dt = new System.Data.DataTable ();
			da.SelectCommand = cmd;
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			// Fill builds the table's columns from the result schema and adds one row per result
			// row; when nothing matches, the table is empty but not null.
			da.Fill (dt);
			return dt;
		}
		#endregion // Methods

		#region Database manipulation methods
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into StkItem");
			System.Data.SqlClient.SqlConnection conn = dbConn;
			// The command starts with empty text and gets its statement once the builder below is
			// finished.
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand ("", conn);

			StringBuilder sb = new StringBuilder();
			sb.Append("insert into [StkItem] (\n");
		
			bool first = true;
			// The column list and the values list both walk writableFields.FieldNames, so the
			// collection must give the same names in the same order both times for each column to
			// pair with its parameter. With the names Code and Description_1 the text becomes
			// "insert into [StkItem] (\n\t Code\n\t,Description_1\n)\nvalues (\n\t
			// @Code\n\t,@Description_1\n)\nselect scope_identity() ". The first flag puts a
			// leading comma before every name but the first.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first) sb.Append("\t ");
				else sb.Append("\t,");
				sb.Append(fieldName + "\n");
				first = false;
			}
			sb.Append(")\nvalues (\n");
			first = true;
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (first) sb.Append("\t @");
				else sb.Append("\t,@");
				sb.Append(fieldName + "\n");
				first = false;
			}
			// scope_identity() returns the identity generated by this insert in the current scope,
			// so identities created by triggers do not replace it; ExecuteScalar below reads that
			// value.
			sb.Append(")\nselect scope_identity() ");
			
			cmd.CommandText = sb.ToString();

			// One parameter per writable field, named "@" plus the field name to match the values
			// list; a date equal to Defaults.NullDate is sent as DBNull so the column is stored as
			// SQL NULL.
			foreach (string fieldName in writableFields.FieldNames)
			{
				//the guy using this wrapper will be using the .Net framework
				//default for the nulldate in a datetime field.  It would be
				//therefore a misconception to use our own Null Date to set
				//fields with.  Therefore we use the Sql version of null here:
				if (fields[fieldName] is DateTime &&
					(DateTime)fields[fieldName] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + fieldName, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// A null connection throws after the statement and parameters are built but before
			// anything is sent.
			if (conn == null)
				throw new EvolutionDatabaseException("Record (StkItem) cannot be inserted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// scope_identity() returns a SQL numeric, which arrives as decimal, so Convert.ToInt32
			// is used where a direct (int) unboxing cast would fail. The new key is written
			// through rawFields, not the StockLink property. Unlike Update and Delete, Insert does
			// not check Defaults.OutputSqlToStream and always executes.
			rawFields[STOCKLINK] = Convert.ToInt32(cmd.ExecuteScalar());
		}

		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating StkItem");
			// With no modified fields the method returns before touching the database, which also
			// avoids building an UPDATE with an empty SET list.
			if (modifiedFields.Count == 0) return;
			// Update takes its connection from DatabaseContext.DBConnection, where the other
			// methods use dbConn.
			System.Data.SqlClient.SqlConnection conn = DatabaseContext.DBConnection;
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand ("", conn);

			StringBuilder sb = new StringBuilder();
			sb.Append("update [StkItem] set\n");
			bool first = true;
			// With cModel and ItemActive modified, the text becomes "update [StkItem] set\n\t
			// cModel = @cModel\n\t,ItemActive = @ItemActive\nwhere StockLink = @StockLink\n".
			foreach (string modifiedField in modifiedFields.FieldNames)
			{
				if (first) sb.Append("\t ");
				else sb.Append("\t,");
				sb.Append(modifiedField + " = @" + modifiedField + "\n");
				first = false;
			}
			sb.Append("where ");
			sb.Append("StockLink = @StockLink\n");
			
			cmd.CommandText = sb.ToString();

			// Dates get the same NullDate-to-DBNull mapping as in Insert, so a cleared date is
			// written as NULL.
			foreach (string modifiedField in modifiedFields.FieldNames)
			{
				//from Insert method.
				if (fields[modifiedField] is DateTime &&
					(DateTime)fields[modifiedField] == Defaults.NullDate)
					cmd.Parameters.AddWithValue("@" + modifiedField, System.DBNull.Value);
				else
					cmd.Parameters.AddWithValue("@" + modifiedField, fields[modifiedField]);
	
			}
			// The key comes from fields[STOCKLINK], set by Get or Insert; it is added after the
			// loop, so its name does not clash with a modified-field parameter unless StockLink is
			// itself in modifiedFields.
			cmd.Parameters.AddWithValue("@StockLink", fields[STOCKLINK]);
			
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			// When Defaults.OutputSqlToStream is set, the command is handed to
			// Defaults.AddCommandToStream and not executed here, so the row-count check is
			// skipped. Otherwise zero affected rows, meaning StockLink names no existing row,
			// throws EvolutionDatabaseException.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
		}

		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from StkItem");
			System.Data.SqlClient.SqlConnection conn = dbConn;
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand ("", conn);

			StringBuilder sb = new StringBuilder();
			sb.Append("delete from [StkItem] where ");
			bool first = true;
			// Each read-only field adds one equality test, joined with "and"; with StockLink as
			// the read-only field the text is "delete from [StkItem] where StockLink =
			// @StockLink\n".
			foreach (string readOnlyField in readOnlyFields.FieldNames)
			{
				if (!first) sb.Append("\n\t and ");
				sb.Append(readOnlyField + @" = @" + readOnlyField + "\n");
				first = false;
			}
			
			cmd.CommandText = sb.ToString();

			// The WHERE names come from readOnlyFields, but each parameter value is read from
			// fields under the same name.
			foreach (string readOnlyField in readOnlyFields.FieldNames)
			{
				cmd.Parameters.AddWithValue("@" + readOnlyField, fields[readOnlyField]);
			}

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// As in Update, stream output replaces execution and skips the zero-rows check;
			// otherwise deleting nothing throws.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
				{
					throw new EvolutionDatabaseException(
						"No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Deletes a <see cref="DBStkItem"/>.
		/// </summary>
		/// <param name="stockLink">PK of the record to delete.</param>
		/// <exception cref="EvolutionDatabaseException">When no records are affected.</exception>
		[DebuggerStepThrough]
		public static void Delete (int stockLink)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from StkItem");
			// Unlike GetRecord there is no zero check here; the key goes in as a parameter, and a
			// key that matches no row ends in the zero-rows exception below.
			System.Data.SqlClient.SqlConnection conn = dbConn;
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand ("", conn);

			cmd.CommandText = @"delete from [StkItem] 
				where StockLink = @StockLink ";
			cmd.Parameters.AddWithValue("@StockLink", stockLink);

			if (conn == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (conn.State == ConnectionState.Closed) conn.Open();
			if (DatabaseContext.DBTransaction != null)
				cmd.Transaction = DatabaseContext.DBTransaction;
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// Stream output replaces execution here too, so no row count is checked in that mode.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(cmd);
			else
				if (cmd.ExecuteNonQuery() == 0)
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");

		}
		#endregion // Database manipulation methods
		#region Properties
		/// <summary>
		/// StockLink reads and writes through readOnlyFields, the same collection Delete builds its
		/// WHERE clause from.
		/// </summary>
		public System.Int32 StockLink 
				{ 
			get { return (System.Int32)readOnlyFields[STOCKLINK]; } 
			set { readOnlyFields[STOCKLINK] = value; }
				}
	
		/// <summary>
		/// Text setters share one pattern: null is stored as an empty string, and a value longer
		/// than the limit throws EvolutionDatabaseException with the field left unchanged. For Code
		/// the limit is 400, so 400 characters are accepted and 401 throw.
		/// </summary>
		public System.String Code 
				{ 
			get { return (System.String)fields[CODE]; }
			set
			{
				if (value == null)
				{
					fields[CODE] = string.Empty;
					return;
				}

				if (value.Length > 400)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'Code' in table 'StkItem' accepts a maximum character length of 400.");

				fields[CODE] = value;
			}
		}
	
		/// <summary>
		/// Same null and length rules as Code, with a limit of 50 characters.
		/// </summary>
		public System.String Description_1 
				{ 
			get { return (System.String)fields[DESCRIPTION_1]; }
			set
			{
				if (value == null)
				{
					fields[DESCRIPTION_1] = string.Empty;
					return;
				}

				if (value.Length > 50)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'Description_1' in table 'StkItem' accepts a maximum character length of 50.");

				fields[DESCRIPTION_1] = value;
			}
		}
	
		/// <summary>
		/// Same null and length rules, limit 50.
		/// </summary>
		public System.String Description_2 
				{ 
			get { return (System.String)fields[DESCRIPTION_2]; }
			set
			{
				if (value == null)
				{
					fields[DESCRIPTION_2] = string.Empty;
					return;
				}

				if (value.Length > 50)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'Description_2' in table 'StkItem' accepts a maximum character length of 50.");

				fields[DESCRIPTION_2] = value;
			}
		}
	
		/// <summary>
		/// Same null and length rules, limit 50.
		/// </summary>
		public System.String Description_3 
				{ 
			get { return (System.String)fields[DESCRIPTION_3]; }
			set
			{
				if (value == null)
				{
					fields[DESCRIPTION_3] = string.Empty;
					return;
				}

				if (value.Length > 50)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'Description_3' in table 'StkItem' accepts a maximum character length of 50.");

				fields[DESCRIPTION_3] = value;
			}
		}
	
		/// <summary>
		/// Plain typed properties like this one store the value without checks and cast the stored
		/// object back to their type on read.
		/// </summary>
		public System.Boolean ServiceItem 
				{ 
			get { return (System.Boolean)fields[SERVICEITEM]; } 
			set { fields[SERVICEITEM] = value; }
				}

		public System.Boolean ItemActive 
				{ 
			get { return (System.Boolean)fields[ITEMACTIVE]; } 
			set { fields[ITEMACTIVE] = value; }
				}

		public System.Boolean WhseItem 
				{ 
			get { return (System.Boolean)fields[WHSEITEM]; } 
			set { fields[WHSEITEM] = value; }
				}

		public System.Boolean SerialItem 
				{ 
			get { return (System.Boolean)fields[SERIALITEM]; } 
			set { fields[SERIALITEM] = value; }
				}

		public System.Boolean DuplicateSN 
				{ 
			get { return (System.Boolean)fields[DUPLICATESN]; } 
			set { fields[DUPLICATESN] = value; }
				}

		public System.Boolean StrictSN 
				{ 
			get { return (System.Boolean)fields[STRICTSN]; } 
			set { fields[STRICTSN] = value; }
				}
	
		/// <summary>
		/// The limit is 1, so only an empty string or one character is accepted; "AB" throws.
		/// </summary>
		public System.String BomCode 
				{ 
			get { return (System.String)fields[BOMCODE]; }
			set
			{
				if (value == null)
				{
					fields[BOMCODE] = string.Empty;
					return;
				}

				if (value.Length > 1)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'BomCode' in table 'StkItem' accepts a maximum character length of 1.");

				fields[BOMCODE] = value;
			}
		}
	
		public System.Int32 SMtrxCol 
				{ 
			get { return (System.Int32)fields[SMTRXCOL]; } 
			set { fields[SMTRXCOL] = value; }
				}

		public System.Int32 PMtrxCol 
				{ 
			get { return (System.Int32)fields[PMTRXCOL]; } 
			set { fields[PMTRXCOL] = value; }
				}
	
		/// <summary>
		/// Same null and length rules, limit 50.
		/// </summary>
		public System.String cModel 
				{ 
			get { return (System.String)fields[CMODEL]; }
			set
			{
				if (value == null)
				{
					fields[CMODEL] = string.Empty;
					return;
				}

				if (value.Length > 50)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cModel' in table 'StkItem' accepts a maximum character length of 50.");

				fields[CMODEL] = value;
			}
		}
	
		/// <summary>
		/// Same null and length rules, limit 50.
		/// </summary>
		public System.String cRevision 
				{ 
			get { return (System.String)fields[CREVISION]; }
			set
			{
				if (value == null)
				{
					fields[CREVISION] = string.Empty;
					return;
				}

				if (value.Length > 50)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cRevision' in table 'StkItem' accepts a maximum character length of 50.");

				fields[CREVISION] = value;
			}
		}
	
		/// <summary>
		/// Same null and length rules, limit 50.
		/// </summary>
		public System.String cComponent 
				{ 
			get { return (System.String)fields[CCOMPONENT]; }
			set
			{
				if (value == null)
				{
					fields[CCOMPONENT] = string.Empty;
					return;
				}

				if (value.Length > 50)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cComponent' in table 'StkItem' accepts a maximum character length of 50.");

				fields[CCOMPONENT] = value;
			}
		}
	
		/// <summary>
		/// The getter maps DBNull to Defaults.NullDate; the setter stores any DateTime as given,
		/// and NullDate is written as NULL by Insert and Update.
		/// </summary>
		public System.DateTime dDateReleased 
				{ 
			get 
			{ 
				if (fields[DDATERELEASED] == DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DDATERELEASED];
			} 
			set { fields[DDATERELEASED] = value; }
				}
	
		/// <summary>
		/// Same DBNull-to-NullDate mapping as dDateReleased.
		/// </summary>
		public System.DateTime dStkitemTimeStamp 
				{ 
			get 
			{ 
				if (fields[DSTKITEMTIMESTAMP] == DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[DSTKITEMTIMESTAMP];
			} 
			set { fields[DSTKITEMTIMESTAMP] = value; }
				}

		/// <summary>
		/// The seven segment value IDs below each default to 0 and are stored without range checks.
		/// </summary>
		public System.Int32 iInvSegValue1ID 
				{ 
			get { return (System.Int32)fields[IINVSEGVALUE1ID]; } 
			set { fields[IINVSEGVALUE1ID] = value; }
				}

		public System.Int32 iInvSegValue2ID 
				{ 
			get { return (System.Int32)fields[IINVSEGVALUE2ID]; } 
			set { fields[IINVSEGVALUE2ID] = value; }
				}

		public System.Int32 iInvSegValue3ID 
				{ 
			get { return (System.Int32)fields[IINVSEGVALUE3ID]; } 
			set { fields[IINVSEGVALUE3ID] = value; }
				}

		public System.Int32 iInvSegValue4ID 
				{ 
			get { return (System.Int32)fields[IINVSEGVALUE4ID]; } 
			set { fields[IINVSEGVALUE4ID] = value; }
				}

		public System.Int32 iInvSegValue5ID 
				{ 
			get { return (System.Int32)fields[IINVSEGVALUE5ID]; } 
			set { fields[IINVSEGVALUE5ID] = value; }
				}

		public System.Int32 iInvSegValue6ID 
				{ 
			get { return (System.Int32)fields[IINVSEGVALUE6ID]; } 
			set { fields[IINVSEGVALUE6ID] = value; }
				}

		public System.Int32 iInvSegValue7ID 
				{ 
			get { return (System.Int32)fields[IINVSEGVALUE7ID]; } 
			set { fields[IINVSEGVALUE7ID] = value; }
				}
	
		/// <summary>
		/// Same null and length rules, limit 255.
		/// </summary>
		public System.String cExtDescription 
				{ 
			get { return (System.String)fields[CEXTDESCRIPTION]; }
			set
			{
				if (value == null)
				{
					fields[CEXTDESCRIPTION] = string.Empty;
					return;
				}

				if (value.Length > 255)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cExtDescription' in table 'StkItem' accepts a maximum character length of 255.");

				fields[CEXTDESCRIPTION] = value;
			}
		}
	
		/// <summary>
		/// Same null and length rules, limit 20.
		/// </summary>
		public System.String cSimpleCode 
				{ 
			get { return (System.String)fields[CSIMPLECODE]; }
			set
			{
				if (value == null)
				{
					fields[CSIMPLECODE] = string.Empty;
					return;
				}

				if (value.Length > 20)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cSimpleCode' in table 'StkItem' accepts a maximum character length of 20.");

				fields[CSIMPLECODE] = value;
			}
		}

		public System.Boolean bCommissionItem 
				{ 
			get { return (System.Boolean)fields[BCOMMISSIONITEM]; } 
			set { fields[BCOMMISSIONITEM] = value; }
				}

		public System.Boolean bLotItem 
				{ 
			get { return (System.Boolean)fields[BLOTITEM]; } 
			set { fields[BLOTITEM] = value; }
				}

		public System.Int32 iLotStatus 
				{ 
			get { return (System.Int32)fields[ILOTSTATUS]; } 
			set { fields[ILOTSTATUS] = value; }
				}

		public System.Boolean bLotMustExpire 
				{ 
			get { return (System.Boolean)fields[BLOTMUSTEXPIRE]; } 
			set { fields[BLOTMUSTEXPIRE] = value; }
				}

		public System.Int32 iItemCostingMethod 
				{ 
			get { return (System.Int32)fields[IITEMCOSTINGMETHOD]; } 
			set { fields[IITEMCOSTINGMETHOD] = value; }
				}

		public System.Int32 iEUCommodityID 
				{ 
			get { return (System.Int32)fields[IEUCOMMODITYID]; } 
			set { fields[IEUCOMMODITYID] = value; }
				}

		public System.Int32 iEUSupplementaryUnitID 
				{ 
			get { return (System.Int32)fields[IEUSUPPLEMENTARYUNITID]; } 
			set { fields[IEUSUPPLEMENTARYUNITID] = value; }
				}

		public System.Double fNetMass 
				{ 
			get { return (System.Double)fields[FNETMASS]; } 
			set { fields[FNETMASS] = value; }
				}

		public System.Int32 iUOMStockingUnitID 
				{ 
			get { return (System.Int32)fields[IUOMSTOCKINGUNITID]; } 
			set { fields[IUOMSTOCKINGUNITID] = value; }
				}

		public System.Int32 iUOMDefPurchaseUnitID 
				{ 
			get { return (System.Int32)fields[IUOMDEFPURCHASEUNITID]; } 
			set { fields[IUOMDEFPURCHASEUNITID] = value; }
				}

		public System.Int32 iUOMDefSellUnitID 
				{ 
			get { return (System.Int32)fields[IUOMDEFSELLUNITID]; } 
			set { fields[IUOMDEFSELLUNITID] = value; }
				}

		/// <summary>
		/// Null, the declared default, and DBNull both read as 0.0, so a caller cannot tell an
		/// unset value from a stored zero through this getter.
		/// </summary>
		public System.Double fStockGPPercent 
				{ 
			get 
			{ 
				if (fields[FSTOCKGPPERCENT] == null || fields[FSTOCKGPPERCENT] == DBNull.Value) return 0.0;
				return (System.Double)fields[FSTOCKGPPERCENT];
			} 
			set { fields[FSTOCKGPPERCENT] = value; }
				}
	
		/// <summary>
		/// Same null and length rules, limit 30.
		/// </summary>
		public System.String cEachDescription 
				{ 
			get { return (System.String)fields[CEACHDESCRIPTION]; }
			set
			{
				if (value == null)
				{
					fields[CEACHDESCRIPTION] = string.Empty;
					return;
				}

				if (value.Length > 30)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cEachDescription' in table 'StkItem' accepts a maximum character length of 30.");

				fields[CEACHDESCRIPTION] = value;
			}
		}
	
		/// <summary>
		/// Same null and length rules, limit 5; "grams" fits and a sixth character throws.
		/// </summary>
		public System.String cMeasurement 
				{ 
			get { return (System.String)fields[CMEASUREMENT]; }
			set
			{
				if (value == null)
				{
					fields[CMEASUREMENT] = string.Empty;
					return;
				}

				if (value.Length > 5)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cMeasurement' in table 'StkItem' accepts a maximum character length of 5.");

				fields[CMEASUREMENT] = value;
			}
		}

		/// <summary>
		/// Buy and sell dimensions are stored as given; nothing here derives area or volume from
		/// length, width and height.
		/// </summary>
		public System.Double fBuyLength 
				{ 
			get { return (System.Double)fields[FBUYLENGTH]; } 
			set { fields[FBUYLENGTH] = value; }
				}

		public System.Double fBuyWidth 
				{ 
			get { return (System.Double)fields[FBUYWIDTH]; } 
			set { fields[FBUYWIDTH] = value; }
				}

		public System.Double fBuyHeight 
				{ 
			get { return (System.Double)fields[FBUYHEIGHT]; } 
			set { fields[FBUYHEIGHT] = value; }
				}

		public System.Double fBuyArea 
				{ 
			get { return (System.Double)fields[FBUYAREA]; } 
			set { fields[FBUYAREA] = value; }
				}

		public System.Double fBuyVolume 
				{ 
			get { return (System.Double)fields[FBUYVOLUME]; } 
			set { fields[FBUYVOLUME] = value; }
				}

		/// <summary>
		/// Stored and read as a double, with no length rule, unlike the text columns.
		/// </summary>
		public System.Double cBuyWeight 
				{ 
			get { return (System.Double)fields[CBUYWEIGHT]; } 
			set { fields[CBUYWEIGHT] = value; }
				}
	
		/// <summary>
		/// Same null and length rules, limit 5.
		/// </summary>
		public System.String cBuyUnit 
				{ 
			get { return (System.String)fields[CBUYUNIT]; }
			set
			{
				if (value == null)
				{
					fields[CBUYUNIT] = string.Empty;
					return;
				}

				if (value.Length > 5)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cBuyUnit' in table 'StkItem' accepts a maximum character length of 5.");

				fields[CBUYUNIT] = value;
			}
		}

		public System.Double fSellLength 
				{ 
			get { return (System.Double)fields[FSELLLENGTH]; } 
			set { fields[FSELLLENGTH] = value; }
				}

		public System.Double fSellWidth 
				{ 
			get { return (System.Double)fields[FSELLWIDTH]; } 
			set { fields[FSELLWIDTH] = value; }
				}

		public System.Double fSellHeight 
				{ 
			get { return (System.Double)fields[FSELLHEIGHT]; } 
			set { fields[FSELLHEIGHT] = value; }
				}

		public System.Double fSellArea 
				{ 
			get { return (System.Double)fields[FSELLAREA]; } 
			set { fields[FSELLAREA] = value; }
				}

		public System.Double fSellVolume 
				{ 
			get { return (System.Double)fields[FSELLVOLUME]; } 
			set { fields[FSELLVOLUME] = value; }
				}

		/// <summary>
		/// Stored and read as a double, like cBuyWeight.
		/// </summary>
		public System.Double cSellWeight 
				{ 
			get { return (System.Double)fields[CSELLWEIGHT]; } 
			set { fields[CSELLWEIGHT] = value; }
				}
	
		/// <summary>
		/// Same null and length rules, limit 5.
		/// </summary>
		public System.String cSellUnit 
				{ 
			get { return (System.String)fields[CSELLUNIT]; }
			set
			{
				if (value == null)
				{
					fields[CSELLUNIT] = string.Empty;
					return;
				}

				if (value.Length > 5)
				   throw new EvolutionDatabaseException(
						"Property value could not be set. Database field 'cSellUnit' in table 'StkItem' accepts a maximum character length of 5.");

				fields[CSELLUNIT] = value;
			}
		}

		public System.Boolean bOverrideSell 
				{ 
			get { return (System.Boolean)fields[BOVERRIDESELL]; } 
			set { fields[BOVERRIDESELL] = value; }
				}

		public System.Boolean bUOMItem 
				{ 
			get { return (System.Boolean)fields[BUOMITEM]; } 
			set { fields[BUOMITEM] = value; }
				}

		public System.Boolean bDimensionItem 
				{ 
			get { return (System.Boolean)fields[BDIMENSIONITEM]; } 
			set { fields[BDIMENSIONITEM] = value; }
				}

		public System.Boolean bVASItem 
				{ 
			get { return (System.Boolean)fields[BVASITEM]; } 
			set { fields[BVASITEM] = value; }
				}

		public System.Boolean bAirtimeItem 
				{ 
			get { return (System.Boolean)fields[BAIRTIMEITEM]; } 
			set { fields[BAIRTIMEITEM] = value; }
				}

		public System.Int32 iAttributeGroupID 
				{ 
			get { return (System.Int32)fields[IATTRIBUTEGROUPID]; } 
			set { fields[IATTRIBUTEGROUPID] = value; }
				}

		/// <summary>
		/// The stored object is returned as it is, so callers must handle null, DBNull or whatever
		/// type the row held.
		/// </summary>
		public System.Object xAttribute 
				{ 
			get { return fields[XATTRIBUTE]; } 
			set { fields[XATTRIBUTE] = value; }
				}

		/// <summary>
		/// This is the column the constructor names as branchIDFieldName.
		/// </summary>
		public System.Int32 StkItem_iBranchID 
				{ 
			get { return (System.Int32)fields[STKITEM_IBRANCHID]; } 
			set { fields[STKITEM_IBRANCHID] = value; }
				}

		/// <summary>
		/// No setter: the value comes only from the declared default or a loaded row, and DBNull
		/// reads as Defaults.NullDate.
		/// </summary>
		public System.DateTime StkItem_dCreatedDate 
				{ 
			get 
			{ 
				if (fields[STKITEM_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[STKITEM_DCREATEDDATE];
			}
		}

		/// <summary>
		/// Getter only, with the same DBNull mapping as the created date.
		/// </summary>
		public System.DateTime StkItem_dModifiedDate 
				{ 
			get 
			{ 
				if (fields[STKITEM_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime)fields[STKITEM_DMODIFIEDDATE];
			}
		}

		/// <summary>
		/// The created and modified branch and agent IDs have getters only, so callers cannot set
		/// them through this class.
		/// </summary>
		public System.Int32 StkItem_iCreatedBranchID 
				{ 
			get { return (System.Int32)fields[STKITEM_ICREATEDBRANCHID]; } 
		}

		public System.Int32 StkItem_iModifiedBranchID 
				{ 
			get { return (System.Int32)fields[STKITEM_IMODIFIEDBRANCHID]; }  
		}

		public System.Int32 StkItem_iCreatedAgentID 
				{ 
			get { return (System.Int32)fields[STKITEM_ICREATEDAGENTID]; } 
		}

		public System.Int32 StkItem_iModifiedAgentID 
				{ 
			get { return (System.Int32)fields[STKITEM_IMODIFIEDAGENTID]; } 
		}

		public System.Boolean bSyncToSOT 
				{ 
			get { return (System.Boolean)fields[BSYNCTOSOT]; } 
			set { fields[BSYNCTOSOT] = value; }
				}

		public System.Int32 iMajorIndustryCodeID 
				{ 
			get { return (System.Int32)fields[IMAJORINDUSTRYCODEID]; } 
			set { fields[IMAJORINDUSTRYCODEID] = value; }
				}

		public System.Boolean bImportedServices 
				{ 
			get { return (System.Boolean)fields[BIMPORTEDSERVICES]; } 
			set { fields[BIMPORTEDSERVICES] = value; }
				}
		#endregion // Field Properties

		#region ICacheable Members

		/// <summary>
		/// <see cref="DBStkItem"/> implements the <see cref="ICacheable"/> interface.
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone copies references, so the clone would otherwise share the original's
			// fieldManager; it gets its own copy of the manager, and mapFieldManager is called on
			// the clone only after that swap.
			DBStkItem clone = MemberwiseClone() as DBStkItem;
			clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		#endregion
	}
}
