#pragma warning disable 1591
#pragma warning restore 1591

using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SyreTra;
using System.Collections.Generic;


namespace SyreTra.Internal.Database
{
	#region Database Statement Builder

	/// <summary>
	/// These classes are used internally by the Evolution Business Components.
	/// This class wraps the database table:
	/// _btblInvoiceLines
	/// </summary>
	internal class DBInvoiceLines : RecordWrapperBase, ICacheable
	{		
		/// <summary/>
		public  const string			TABLENAME                            = "_btblInvoiceLines";
		/// <summary/>
		public  const string			IDINVOICELINES                       = "idInvoiceLines";
		/// <summary/>
		public  const string			IINVOICEID                           = "iInvoiceID";
		/// <summary/>
		public  const string			IORIGLINEID                          = "iOrigLineID";
		/// <summary/>
		public  const string			IGRVLINEID                           = "iGrvLineID";
		/// <summary/>
		public  const string			ILINEDOCKETMODE                      = "iLineDocketMode";
		/// <summary/>
		public  const string			CDESCRIPTION                         = "cDescription";
		/// <summary/>
		public  const string			IUNITSOFMEASURESTOCKINGID            = "iUnitsOfMeasureStockingID";
		/// <summary/>
		public  const string			IUNITSOFMEASURECATEGORYID            = "iUnitsOfMeasureCategoryID";
		/// <summary/>
		public  const string			IUNITSOFMEASUREID                    = "iUnitsOfMeasureID";
		/// <summary/>
		public  const string			FQUANTITY                            = "fQuantity";
		/// <summary/>
		public  const string			FQTYCHANGE                           = "fQtyChange";
		/// <summary/>
		public  const string			FQTYTOPROCESS                        = "fQtyToProcess";
		/// <summary/>
		public  const string			FQTYLASTPROCESS                      = "fQtyLastProcess";
		/// <summary/>
		public  const string			FQTYPROCESSED                        = "fQtyProcessed";
		/// <summary/>
		public  const string			FQTYRESERVED                         = "fQtyReserved";
		/// <summary/>
		public  const string			FQTYRESERVEDCHANGE                   = "fQtyReservedChange";
		/// <summary/>
		public  const string			CLINENOTES                           = "cLineNotes";
		/// <summary/>
		public  const string			FUNITPRICEEXCL                       = "fUnitPriceExcl";
		/// <summary/>
		public  const string			FUNITPRICEINCL                       = "fUnitPriceIncl";
		/// <summary/>
		public  const string			IUNITPRICEOVERRIDEREASONID           = "iUnitPriceOverrideReasonID";
		/// <summary/>
		public  const string			FUNITCOST                            = "fUnitCost";
		/// <summary/>
		public  const string			FLINEDISCOUNT                        = "fLineDiscount";
		/// <summary/>
		public  const string			ILINEDISCOUNTREASONID                = "iLineDiscountReasonID";
		/// <summary/>
		public  const string			IRETURNREASONID                      = "iReturnReasonID";
		/// <summary/>
		public  const string			FTAXRATE                             = "fTaxRate";
		/// <summary/>
		public  const string			BISSERIALITEM                        = "bIsSerialItem";
		/// <summary/>
		public  const string			BISWHSEITEM                          = "bIsWhseItem";
		/// <summary/>
		public  const string			FADDCOST                             = "fAddCost";
		/// <summary/>
		public  const string			CTRADEINITEM                         = "cTradeinItem";
		/// <summary/>
		public  const string			ISTOCKCODEID                         = "iStockCodeID";
		/// <summary/>
		public  const string			IJOBID                               = "iJobID";
		/// <summary/>
		public  const string			IWAREHOUSEID                         = "iWarehouseID";
		/// <summary/>
		public  const string			ITAXTYPEID                           = "iTaxTypeID";
		/// <summary/>
		public  const string			IPRICELISTNAMEID                     = "iPriceListNameID";
		/// <summary/>
		public  const string			FQUANTITYLINETOTINCL                 = "fQuantityLineTotIncl";
		/// <summary/>
		public  const string			FQUANTITYLINETOTEXCL                 = "fQuantityLineTotExcl";
		/// <summary/>
		public  const string			FQUANTITYLINETOTINCLNODISC           = "fQuantityLineTotInclNoDisc";
		/// <summary/>
		public  const string			FQUANTITYLINETOTEXCLNODISC           = "fQuantityLineTotExclNoDisc";
		/// <summary/>
		public  const string			FQUANTITYLINETAXAMOUNT               = "fQuantityLineTaxAmount";
		/// <summary/>
		public  const string			FQUANTITYLINETAXAMOUNTNODISC         = "fQuantityLineTaxAmountNoDisc";
		/// <summary/>
		public  const string			FQTYCHANGELINETOTINCL                = "fQtyChangeLineTotIncl";
		/// <summary/>
		public  const string			FQTYCHANGELINETOTEXCL                = "fQtyChangeLineTotExcl";
		/// <summary/>
		public  const string			FQTYCHANGELINETOTINCLNODISC          = "fQtyChangeLineTotInclNoDisc";
		/// <summary/>
		public  const string			FQTYCHANGELINETOTEXCLNODISC          = "fQtyChangeLineTotExclNoDisc";
		/// <summary/>
		public  const string			FQTYCHANGELINETAXAMOUNT              = "fQtyChangeLineTaxAmount";
		/// <summary/>
		public  const string			FQTYCHANGELINETAXAMOUNTNODISC        = "fQtyChangeLineTaxAmountNoDisc";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETOTINCL             = "fQtyToProcessLineTotIncl";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETOTEXCL             = "fQtyToProcessLineTotExcl";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETOTINCLNODISC       = "fQtyToProcessLineTotInclNoDisc";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETOTEXCLNODISC       = "fQtyToProcessLineTotExclNoDisc";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETAXAMOUNT           = "fQtyToProcessLineTaxAmount";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETAXAMOUNTNODISC     = "fQtyToProcessLineTaxAmountNoDisc";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETOTINCL           = "fQtyLastProcessLineTotIncl";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETOTEXCL           = "fQtyLastProcessLineTotExcl";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETOTINCLNODISC     = "fQtyLastProcessLineTotInclNoDisc";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETOTEXCLNODISC     = "fQtyLastProcessLineTotExclNoDisc";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETAXAMOUNT         = "fQtyLastProcessLineTaxAmount";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETAXAMOUNTNODISC   = "fQtyLastProcessLineTaxAmountNoDisc";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETOTINCL             = "fQtyProcessedLineTotIncl";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETOTEXCL             = "fQtyProcessedLineTotExcl";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETOTINCLNODISC       = "fQtyProcessedLineTotInclNoDisc";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETOTEXCLNODISC       = "fQtyProcessedLineTotExclNoDisc";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETAXAMOUNT           = "fQtyProcessedLineTaxAmount";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETAXAMOUNTNODISC     = "fQtyProcessedLineTaxAmountNoDisc";
		/// <summary/>
		public  const string			FUNITPRICEEXCLFOREIGN                = "fUnitPriceExclForeign";
		/// <summary/>
		public  const string			FUNITPRICEINCLFOREIGN                = "fUnitPriceInclForeign";
		/// <summary/>
		public  const string			FUNITCOSTFOREIGN                     = "fUnitCostForeign";
		/// <summary/>
		public  const string			FADDCOSTFOREIGN                      = "fAddCostForeign";
		/// <summary/>
		public  const string			FQUANTITYLINETOTINCLFOREIGN          = "fQuantityLineTotInclForeign";
		/// <summary/>
		public  const string			FQUANTITYLINETOTEXCLFOREIGN          = "fQuantityLineTotExclForeign";
		/// <summary/>
		public  const string			FQUANTITYLINETOTINCLNODISCFOREIGN    = "fQuantityLineTotInclNoDiscForeign";
		/// <summary/>
		public  const string			FQUANTITYLINETOTEXCLNODISCFOREIGN    = "fQuantityLineTotExclNoDiscForeign";
		/// <summary/>
		public  const string			FQUANTITYLINETAXAMOUNTFOREIGN        = "fQuantityLineTaxAmountForeign";
		/// <summary/>
		public  const string			FQUANTITYLINETAXAMOUNTNODISCFOREIGN  = "fQuantityLineTaxAmountNoDiscForeign";
		/// <summary/>
		public  const string			FQTYCHANGELINETOTINCLFOREIGN         = "fQtyChangeLineTotInclForeign";
		/// <summary/>
		public  const string			FQTYCHANGELINETOTEXCLFOREIGN         = "fQtyChangeLineTotExclForeign";
		/// <summary/>
		public  const string			FQTYCHANGELINETOTINCLNODISCFOREIGN   = "fQtyChangeLineTotInclNoDiscForeign";
		/// <summary/>
		public  const string			FQTYCHANGELINETOTEXCLNODISCFOREIGN   = "fQtyChangeLineTotExclNoDiscForeign";
		/// <summary/>
		public  const string			FQTYCHANGELINETAXAMOUNTFOREIGN       = "fQtyChangeLineTaxAmountForeign";
		/// <summary/>
		public  const string			FQTYCHANGELINETAXAMOUNTNODISCFOREIGN = "fQtyChangeLineTaxAmountNoDiscForeign";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETOTINCLFOREIGN      = "fQtyToProcessLineTotInclForeign";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETOTEXCLFOREIGN      = "fQtyToProcessLineTotExclForeign";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETOTINCLNODISCFOREIGN = "fQtyToProcessLineTotInclNoDiscForeign";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETOTEXCLNODISCFOREIGN = "fQtyToProcessLineTotExclNoDiscForeign";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETAXAMOUNTFOREIGN    = "fQtyToProcessLineTaxAmountForeign";
		/// <summary/>
		public  const string			FQTYTOPROCESSLINETAXAMOUNTNODISCFOREIGN = "fQtyToProcessLineTaxAmountNoDiscForeign";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETOTINCLFOREIGN    = "fQtyLastProcessLineTotInclForeign";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETOTEXCLFOREIGN    = "fQtyLastProcessLineTotExclForeign";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETOTINCLNODISCFOREIGN = "fQtyLastProcessLineTotInclNoDiscForeign";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETOTEXCLNODISCFOREIGN = "fQtyLastProcessLineTotExclNoDiscForeign";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETAXAMOUNTFOREIGN  = "fQtyLastProcessLineTaxAmountForeign";
		/// <summary/>
		public  const string			FQTYLASTPROCESSLINETAXAMOUNTNODISCFOREIGN = "fQtyLastProcessLineTaxAmountNoDiscForeign";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETOTINCLFOREIGN      = "fQtyProcessedLineTotInclForeign";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETOTEXCLFOREIGN      = "fQtyProcessedLineTotExclForeign";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETOTINCLNODISCFOREIGN = "fQtyProcessedLineTotInclNoDiscForeign";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETOTEXCLNODISCFOREIGN = "fQtyProcessedLineTotExclNoDiscForeign";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETAXAMOUNTFOREIGN    = "fQtyProcessedLineTaxAmountForeign";
		/// <summary/>
		public  const string			FQTYPROCESSEDLINETAXAMOUNTNODISCFOREIGN = "fQtyProcessedLineTaxAmountNoDiscForeign";
		/// <summary/>
		public  const string			ILINEREPID                           = "iLineRepID";
		/// <summary/>
		public  const string			ILINEPROJECTID                       = "iLineProjectID";
		/// <summary/>
		public  const string			ILEDGERACCOUNTID                     = "iLedgerAccountID";
		/// <summary/>
		public  const string			IMODULE                              = "iModule";
		/// <summary/>
		public  const string			BCHARGECOM                           = "bChargeCom";
		/// <summary/>
		public  const string			BISLOTITEM                           = "bIsLotItem";
		/// <summary/>
		public  const string			IMFPID                               = "iMFPID";
		/// <summary/>
		public  const string			ILINEID                              = "iLineID";
		/// <summary/>
		public  const string			ILINKEDLINEID                        = "iLinkedLineID";
		/// <summary/>
		public  const string			FQTYLINKEDUSED                       = "fQtyLinkedUsed";
		/// <summary/>
		public  const string			FUNITPRICEINCLORIG                   = "fUnitPriceInclOrig";
		/// <summary/>
		public  const string			FUNITPRICEEXCLORIG                   = "fUnitPriceExclOrig";
		/// <summary/>
		public  const string			FUNITPRICEINCLFOREIGNORIG            = "fUnitPriceInclForeignOrig";
		/// <summary/>
		public  const string			FUNITPRICEEXCLFOREIGNORIG            = "fUnitPriceExclForeignOrig";
		/// <summary/>
		public  const string			IDELIVERYMETHODID                    = "iDeliveryMethodID";
		/// <summary/>
		public  const string			FQTYDELIVER                          = "fQtyDeliver";
		/// <summary/>
		public  const string			DDELIVERYDATE                        = "dDeliveryDate";
		/// <summary/>
		public  const string			IDELIVERYSTATUS                      = "iDeliveryStatus";
		/// <summary/>
		public  const string			FQTYFORDELIVERY                      = "fQtyForDelivery";
		/// <summary/>
		public  const string			BPROMOTIONAPPLIED                    = "bPromotionApplied";
		/// <summary/>
		public  const string			FPROMOTIONPRICEEXCL                  = "fPromotionPriceExcl";
		/// <summary/>
		public  const string			FPROMOTIONPRICEINCL                  = "fPromotionPriceIncl";
		/// <summary/>
		public  const string			CPROMOTIONCODE                       = "cPromotionCode";
		/// <summary/>
		public  const string			ISOLINKEDPOLINEID                    = "iSOLinkedPOLineID";
		/// <summary/>
		public  const string			FLENGTH                              = "fLength";
		/// <summary/>
		public  const string			FWIDTH                               = "fWidth";
		/// <summary/>
		public  const string			FHEIGHT                              = "fHeight";
		/// <summary/>
		public  const string			IPIECES                              = "iPieces";
		/// <summary/>
		public  const string			IPIECESTOPROCESS                     = "iPiecesToProcess";
		/// <summary/>
		public  const string			IPIECESLASTPROCESS                   = "iPiecesLastProcess";
		/// <summary/>
		public  const string			IPIECESPROCESSED                     = "iPiecesProcessed";
		/// <summary/>
		public  const string			IPIECESRESERVED                      = "iPiecesReserved";
		/// <summary/>
		public  const string			IPIECESDELIVER                       = "iPiecesDeliver";
		/// <summary/>
		public  const string			IPIECESFORDELIVERY                   = "iPiecesForDelivery";
		/// <summary/>
		public  const string			FQUANTITYUR                          = "fQuantityUR";
		/// <summary/>
		public  const string			FQTYCHANGEUR                         = "fQtyChangeUR";
		/// <summary/>
		public  const string			FQTYTOPROCESSUR                      = "fQtyToProcessUR";
		/// <summary/>
		public  const string			FQTYLASTPROCESSUR                    = "fQtyLastProcessUR";
		/// <summary/>
		public  const string			FQTYPROCESSEDUR                      = "fQtyProcessedUR";
		/// <summary/>
		public  const string			FQTYRESERVEDUR                       = "fQtyReservedUR";
		/// <summary/>
		public  const string			FQTYRESERVEDCHANGEUR                 = "fQtyReservedChangeUR";
		/// <summary/>
		public  const string			FQTYDELIVERUR                        = "fQtyDeliverUR";
		/// <summary/>
		public  const string			FQTYFORDELIVERYUR                    = "fQtyForDeliveryUR";
		/// <summary/>
		public  const string			FQTYLINKEDUSEDUR                     = "fQtyLinkedUsedUR";
		/// <summary/>
		public  const string			IPIECESLINKEDUSED                    = "iPiecesLinkedUsed";
		/// <summary/>
		public  const string			ISALESWHSEID                         = "iSalesWhseID";
		/// <summary/>
		public  const string			_BTBLINVOICELINES_IBRANCHID          = "_btblInvoiceLines_iBranchID";
		/// <summary/>
		public  const string			_BTBLINVOICELINES_DCREATEDDATE       = "_btblInvoiceLines_dCreatedDate";
		/// <summary/>
		public  const string			_BTBLINVOICELINES_DMODIFIEDDATE      = "_btblInvoiceLines_dModifiedDate";
		/// <summary/>
		public  const string			_BTBLINVOICELINES_ICREATEDBRANCHID   = "_btblInvoiceLines_iCreatedBranchID";
		/// <summary/>
		public  const string			_BTBLINVOICELINES_IMODIFIEDBRANCHID  = "_btblInvoiceLines_iModifiedBranchID";
		/// <summary/>
		public  const string			_BTBLINVOICELINES_ICREATEDAGENTID    = "_btblInvoiceLines_iCreatedAgentID";
		/// <summary/>
		public  const string			_BTBLINVOICELINES_IMODIFIEDAGENTID   = "_btblInvoiceLines_iModifiedAgentID";
		/// <summary/>
		public  const string			IMAJORINDUSTRYCODEID                 = "iMajorIndustryCodeID";
		/// <summary/>
		public  const string			ICANCELLATIONREASONID                = "iCancellationReasonID";
		/// <summary/>
		public  const string			BREVERSECHARGEAPPLIED                = "bReverseChargeApplied";
		/// <summary/>
		public  const string			FRECOMMENDEDRETAILPRICE              = "fRecommendedRetailPrice";
			
		#region Construction
		/// <summary/>
		public	DBInvoiceLines():base()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceLines");

			fieldManager.Declare( IDINVOICELINES,						0L							);			
			fieldManager.Declare( IINVOICEID,							0L							);			
			fieldManager.Declare( IORIGLINEID,							0L							);			
			fieldManager.Declare( IGRVLINEID,							0L							);			
			fieldManager.Declare( ILINEDOCKETMODE,						0							);			
			fieldManager.Declare( CDESCRIPTION,							String.Empty				);			
			fieldManager.Declare( IUNITSOFMEASURESTOCKINGID,			0							);			
			fieldManager.Declare( IUNITSOFMEASURECATEGORYID,			0							);			
			fieldManager.Declare( IUNITSOFMEASUREID,					0							);			
			fieldManager.Declare( FQUANTITY,							0.0							);			
			fieldManager.Declare( FQTYCHANGE,							0.0							);			
			fieldManager.Declare( FQTYTOPROCESS,						0.0							);			
			fieldManager.Declare( FQTYLASTPROCESS,						0.0							);			
			fieldManager.Declare( FQTYPROCESSED,						0.0							);			
			fieldManager.Declare( FQTYRESERVED,							0.0							);			
			fieldManager.Declare( FQTYRESERVEDCHANGE,					0.0							);			
			fieldManager.Declare( CLINENOTES,							String.Empty				);			
			fieldManager.Declare( FUNITPRICEEXCL,						0.0							);			
			fieldManager.Declare( FUNITPRICEINCL,						0.0							);			
			fieldManager.Declare( IUNITPRICEOVERRIDEREASONID,			0							);			
			fieldManager.Declare( FUNITCOST,							0.0							);			
			fieldManager.Declare( FLINEDISCOUNT,						0.0							);			
			fieldManager.Declare( ILINEDISCOUNTREASONID,				0							);			
			fieldManager.Declare( IRETURNREASONID,						0							);			
			fieldManager.Declare( FTAXRATE,								0.0							);			
			fieldManager.Declare( BISSERIALITEM,						false						);			
			fieldManager.Declare( BISWHSEITEM,							false						);			
			fieldManager.Declare( FADDCOST,								0.0							);			
			fieldManager.Declare( CTRADEINITEM,							String.Empty				);			
			fieldManager.Declare( ISTOCKCODEID,							0							);			
			fieldManager.Declare( IJOBID,								0							);			
			fieldManager.Declare( IWAREHOUSEID,							0							);			
			fieldManager.Declare( ITAXTYPEID,							0							);			
			fieldManager.Declare( IPRICELISTNAMEID,						0							);			
			fieldManager.Declare( FQUANTITYLINETOTINCL,					0.0							);			
			fieldManager.Declare( FQUANTITYLINETOTEXCL,					0.0							);			
			fieldManager.Declare( FQUANTITYLINETOTINCLNODISC,			0.0							);			
			fieldManager.Declare( FQUANTITYLINETOTEXCLNODISC,			0.0							);			
			fieldManager.Declare( FQUANTITYLINETAXAMOUNT,				0.0							);			
			fieldManager.Declare( FQUANTITYLINETAXAMOUNTNODISC,			0.0							);			
			fieldManager.Declare( FQTYCHANGELINETOTINCL,				0.0							);			
			fieldManager.Declare( FQTYCHANGELINETOTEXCL,				0.0							);			
			fieldManager.Declare( FQTYCHANGELINETOTINCLNODISC,			0.0							);			
			fieldManager.Declare( FQTYCHANGELINETOTEXCLNODISC,			0.0							);			
			fieldManager.Declare( FQTYCHANGELINETAXAMOUNT,				0.0							);			
			fieldManager.Declare( FQTYCHANGELINETAXAMOUNTNODISC,		0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETOTINCL,				0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETOTEXCL,				0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETOTINCLNODISC,		0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETOTEXCLNODISC,		0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETAXAMOUNT,			0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETAXAMOUNTNODISC,		0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETOTINCL,			0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETOTEXCL,			0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETOTINCLNODISC,		0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETOTEXCLNODISC,		0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETAXAMOUNT,			0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETAXAMOUNTNODISC,	0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETOTINCL,				0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETOTEXCL,				0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETOTINCLNODISC,		0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETOTEXCLNODISC,		0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETAXAMOUNT,			0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETAXAMOUNTNODISC,		0.0							);			
			fieldManager.Declare( FUNITPRICEEXCLFOREIGN,				0.0							);			
			fieldManager.Declare( FUNITPRICEINCLFOREIGN,				0.0							);			
			fieldManager.Declare( FUNITCOSTFOREIGN,						0.0							);			
			fieldManager.Declare( FADDCOSTFOREIGN,						0.0							);			
			fieldManager.Declare( FQUANTITYLINETOTINCLFOREIGN,			0.0							);			
			fieldManager.Declare( FQUANTITYLINETOTEXCLFOREIGN,			0.0							);			
			fieldManager.Declare( FQUANTITYLINETOTINCLNODISCFOREIGN,	0.0							);			
			fieldManager.Declare( FQUANTITYLINETOTEXCLNODISCFOREIGN,	0.0							);			
			fieldManager.Declare( FQUANTITYLINETAXAMOUNTFOREIGN,		0.0							);			
			fieldManager.Declare( FQUANTITYLINETAXAMOUNTNODISCFOREIGN,	0.0							);			
			fieldManager.Declare( FQTYCHANGELINETOTINCLFOREIGN,			0.0							);			
			fieldManager.Declare( FQTYCHANGELINETOTEXCLFOREIGN,			0.0							);			
			fieldManager.Declare( FQTYCHANGELINETOTINCLNODISCFOREIGN,	0.0							);			
			fieldManager.Declare( FQTYCHANGELINETOTEXCLNODISCFOREIGN,	0.0							);			
			fieldManager.Declare( FQTYCHANGELINETAXAMOUNTFOREIGN,		0.0							);			
			fieldManager.Declare( FQTYCHANGELINETAXAMOUNTNODISCFOREIGN,	0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETOTINCLFOREIGN,		0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETOTEXCLFOREIGN,		0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETOTINCLNODISCFOREIGN,0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETOTEXCLNODISCFOREIGN,0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETAXAMOUNTFOREIGN,	0.0							);			
			fieldManager.Declare( FQTYTOPROCESSLINETAXAMOUNTNODISCFOREIGN,0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETOTINCLFOREIGN,	0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETOTEXCLFOREIGN,	0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETOTINCLNODISCFOREIGN,0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETOTEXCLNODISCFOREIGN,0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETAXAMOUNTFOREIGN,	0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSLINETAXAMOUNTNODISCFOREIGN,0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETOTINCLFOREIGN,		0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETOTEXCLFOREIGN,		0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETOTINCLNODISCFOREIGN,0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETOTEXCLNODISCFOREIGN,0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETAXAMOUNTFOREIGN,	0.0							);			
			fieldManager.Declare( FQTYPROCESSEDLINETAXAMOUNTNODISCFOREIGN,0.0							);			
			fieldManager.Declare( ILINEREPID,							0							);			
			fieldManager.Declare( ILINEPROJECTID,						0							);			
			fieldManager.Declare( ILEDGERACCOUNTID,						0							);			
			fieldManager.Declare( IMODULE,								0							);			
			fieldManager.Declare( BCHARGECOM,							false						);			
			fieldManager.Declare( BISLOTITEM,							false						);			
			fieldManager.Declare( IMFPID,								0							);			
			fieldManager.Declare( ILINEID,								0							);			
			fieldManager.Declare( ILINKEDLINEID,						0L							);			
			fieldManager.Declare( FQTYLINKEDUSED,						0.0							);			
			fieldManager.Declare( FUNITPRICEINCLORIG,					0.0							);			
			fieldManager.Declare( FUNITPRICEEXCLORIG,					0.0							);			
			fieldManager.Declare( FUNITPRICEINCLFOREIGNORIG,			0.0							);			
			fieldManager.Declare( FUNITPRICEEXCLFOREIGNORIG,			0.0							);			
			fieldManager.Declare( IDELIVERYMETHODID,					0							);			
			fieldManager.Declare( FQTYDELIVER,							0.0							);			
			fieldManager.Declare( DDELIVERYDATE,						Defaults.NullDate			);			
			fieldManager.Declare( IDELIVERYSTATUS,						0							);			
			fieldManager.Declare( FQTYFORDELIVERY,						0.0							);			
			fieldManager.Declare( BPROMOTIONAPPLIED,					false						);			
			fieldManager.Declare( FPROMOTIONPRICEEXCL,					0.0							);			
			fieldManager.Declare( FPROMOTIONPRICEINCL,					0.0							);			
			fieldManager.Declare( CPROMOTIONCODE,						String.Empty				);			
			fieldManager.Declare( ISOLINKEDPOLINEID,					0L							);			
			fieldManager.Declare( FLENGTH,								0.0							);			
			fieldManager.Declare( FWIDTH,								0.0							);			
			fieldManager.Declare( FHEIGHT,								0.0							);			
			fieldManager.Declare( IPIECES,								0							);			
			fieldManager.Declare( IPIECESTOPROCESS,						0							);			
			fieldManager.Declare( IPIECESLASTPROCESS,					0							);			
			fieldManager.Declare( IPIECESPROCESSED,						0							);			
			fieldManager.Declare( IPIECESRESERVED,						0							);			
			fieldManager.Declare( IPIECESDELIVER,						0							);			
			fieldManager.Declare( IPIECESFORDELIVERY,					0							);			
			fieldManager.Declare( FQUANTITYUR,							0.0							);			
			fieldManager.Declare( FQTYCHANGEUR,							0.0							);			
			fieldManager.Declare( FQTYTOPROCESSUR,						0.0							);			
			fieldManager.Declare( FQTYLASTPROCESSUR,					0.0							);			
			fieldManager.Declare( FQTYPROCESSEDUR,						0.0							);			
			fieldManager.Declare( FQTYRESERVEDUR,						0.0							);			
			fieldManager.Declare( FQTYRESERVEDCHANGEUR,					0.0							);			
			fieldManager.Declare( FQTYDELIVERUR,						0.0							);			
			fieldManager.Declare( FQTYFORDELIVERYUR,					0.0							);			
			fieldManager.Declare( FQTYLINKEDUSEDUR,						0.0							);			
			fieldManager.Declare( IPIECESLINKEDUSED,					0							);			
			fieldManager.Declare( ISALESWHSEID,							0							);			
			
			fieldManager.Declare( _BTBLINVOICELINES_IBRANCHID,			0							);			
			fieldManager.Declare( _BTBLINVOICELINES_DCREATEDDATE,		Defaults.NullDate			);			
			fieldManager.Declare( _BTBLINVOICELINES_DMODIFIEDDATE,		Defaults.NullDate			);			
			fieldManager.Declare( _BTBLINVOICELINES_ICREATEDBRANCHID,	0							);			
			fieldManager.Declare( _BTBLINVOICELINES_IMODIFIEDBRANCHID,	0							);			
			fieldManager.Declare( _BTBLINVOICELINES_ICREATEDAGENTID,	0							);			
			fieldManager.Declare( _BTBLINVOICELINES_IMODIFIEDAGENTID,	0							);			
			fieldManager.Declare( IMAJORINDUSTRYCODEID,					0							);			
			fieldManager.Declare( ICANCELLATIONREASONID,				0							);			
			fieldManager.Declare( BREVERSECHARGEAPPLIED,				false						);			
			fieldManager.Declare( FRECOMMENDEDRETAILPRICE,				0.0							);			
			
			fieldManager.Declare(IDINVOICELINES						, 0L	, true); // primary, auto-increment
			
			tableName		= TABLENAME;
			branchIDFieldName = _BTBLINVOICELINES_IBRANCHID;
			
		}

		/// <summary>
		/// Get a InvoiceLines.
		/// </summary>
		/// <param name="idInvoiceLines">Retrieves a InvoiceLines by its SQL primary key(s) idInvoiceLines.</param>
		public static DBInvoiceLines GetRecord(long idInvoiceLines) 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvoiceLines from PK");
			
			// Check arguments against null values
			if (idInvoiceLines == 0L)
			{
				throw new EvolutionDatabaseException("Cannot instantiate InvoiceLines with idInvoiceLines == 0");
			}

			DBInvoiceLines newEntry = new DBInvoiceLines();
			
			// Load into object immediately
			newEntry.Get(idInvoiceLines);
			
			return newEntry;
		}

		#endregion
		
		/// <summary>
		/// Primary Key Get
		/// Load a record by its SQL primary key
		/// </summary>
		public override void Get(long idInvoiceLines)
		{
			string crit = null;

			crit = string.Format(@"
				idInvoiceLines = {0} 
			", idInvoiceLines);

			this.Get(crit);
		}
		
		/// <summary>
		/// Search Criteria Get
		/// Load a record by SQL search criteria
		/// </summary>
		public override void Get(string criteria)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting _btblInvoiceLines");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			SqlCommand comm = new SqlCommand(
@"select top 1 * from [_btblInvoiceLines] where ", conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( criteria == null || criteria.Length == 0 )
			{
				throw new EvolutionException("Cannot retrieve _btblInvoiceLines record without criteria");
			}
			comm.CommandText += criteria;

			if ( conn == null )
			{
				throw new EvolutionDatabaseException("Record (_btblInvoiceLines) cannot be retrieved: database connection has not been initialised.");
			}

			if ( conn.State == System.Data.ConnectionState.Closed ) 
			{
				conn.Open();
			}

			if ( DatabaseContext.DBTransaction != null )
			{
				comm.Transaction = DatabaseContext.DBTransaction;
			}

			SqlDataReader dr = comm.ExecuteReader(CommandBehavior.SingleRow);

			if ( !dr.HasRows ) 
			{
				dr.Close();
				throw new EvolutionDatabaseException("InvoiceLines record with '{0}' was not found.", criteria.Trim());
			}

			try 
			{
				dr.Read();
				
				this.readFields(dr);
			} 
			finally 
			{
				dr.Close();
			}
		}

		/// <summary>
		/// Search criteria Get id
		/// Retrieve only the id using search criteria. Doesn't create an expensive
		/// object if you don't need it.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static long GetID(string criteria)
		{		
			return GetID(string.Empty, criteria, string.Empty);
		}
		
		/// <summary>
		/// Search criteria Get id
		/// Retrieve only the id using search criteria. Doesn't create an expensive
		/// object if you don't need it.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{		
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from _btblInvoiceLines");
			
			SqlConnection conn = RecordWrapperBase.dbConn;
			
			SqlCommand comm = new SqlCommand(
@"select top 1 idInvoiceLines from [_btblInvoiceLines] core " + joins + (filters.Length>0 ? " where " + filters : string.Empty) + (order.Length>0 ? " order by " + order: string.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( conn == null )
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			object result = null;

			if ( conn.State == System.Data.ConnectionState.Closed ) 
			{
				conn.Open();
			}

			if ( DatabaseContext.DBTransaction != null )
			{
				comm.Transaction = DatabaseContext.DBTransaction;
			}

			result = comm.ExecuteScalar();

			if ( result == null )
				return -1;

			return Convert.ToInt64(result);
		}

		
		/// <summary>
		/// List a InvoiceLines.
		/// </summary>
		/// <returns>DataTable of values in no particular order</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// List a InvoiceLines.
		/// </summary>
		/// <returns>DataTable of each InvoiceLines in the order specified</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing _btblInvoiceLines");
			
			SqlConnection conn = RecordWrapperBase.dbConn;

			SqlCommand comm = new SqlCommand(
			@"select * from [_btblInvoiceLines] core " + joins + (filters.Length>0 ? " where " + filters : string.Empty) + (order.Length>0 ? " order by " + order : string.Empty), conn);
			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// fill the collection list
			SqlDataAdapter adap = new SqlDataAdapter();
			DataTable result  = new DataTable();
			adap.SelectCommand = comm;
		
			if ( DatabaseContext.DBTransaction != null )
			{
				comm.Transaction = DatabaseContext.DBTransaction;
			}

			adap.Fill(result);
		
			return result;
		}

		#region Database Write Methods
		
		/// <summary>
		/// Insert a _btblInvoiceLines.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Insert()
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into _btblInvoiceLines");
			
			SqlConnection	conn	= RecordWrapperBase.dbConn;
			
			SqlCommand comm	= new SqlCommand("", conn);
			
			StringBuilder strComm = new StringBuilder();
			
			strComm.Append(
@"insert into [_btblInvoiceLines] (
"
			);
			
			bool first = true;
			foreach( string field in this.writableFields.FieldNames ) 
			{
				if (first)
					strComm.Append("	 ");
				else
					strComm.Append("	,");
				
				strComm.Append(field + "\n");

				first = false;
			}

			strComm.Append(
@")
values (
"
			);

			first = true;
			foreach( string field in this.writableFields.FieldNames ) 
			{
				if (first)
					strComm.Append("	 @");
				else
					strComm.Append("	,@");

				strComm.Append(field + "\n");

				first = false;
			}

			strComm.Append(
@")
select scope_identity() "
			);

			comm.CommandText	= strComm.ToString();

			foreach( string field in this.writableFields.FieldNames )
			{
				if ((this.fields[field] is DateTime && ((DateTime)this.fields[field]) == Defaults.NullDate))
					comm.Parameters.AddWithValue("@" +  field, DBNull.Value);
				else 
				{
					comm.Parameters.AddWithValue("@" +  field, fields[field]);
				}
			}

			if ( conn == null )
			{
				throw new EvolutionDatabaseException("Record (_btblInvoiceLines) cannot be inserted: database connection has not been initialised.");
			}

			if ( conn.State == System.Data.ConnectionState.Closed ) 
			{
				conn.Open();
			}

			if ( DatabaseContext.DBTransaction != null )
			{
				comm.Transaction = DatabaseContext.DBTransaction;
			}

			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Set primary key

			this.rawFields[IDINVOICELINES]	= Convert.ToInt64(comm.ExecuteScalar());
		}

		/// <summary>
		/// Update a InvoiceLines.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Update() 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating _btblInvoiceLines");
			
			if ( modifiedFields.Count == 0 )
			{
				// No fields to update
				return;
			}

			SqlConnection	conn	= DatabaseContext.DBConnection;
			
			SqlCommand comm	= new SqlCommand("", conn);
			
			StringBuilder strComm = new StringBuilder();
			
			strComm.Append(
@"update [_btblInvoiceLines] set
"
			);
			
			bool first = true;
			foreach( string field in this.modifiedFields.FieldNames ) 
			{
				if (first)
					strComm.Append("	 ");
				else
					strComm.Append("	,");
				
				strComm.Append(field + " = @" + field + "\n");

				first = false;
			}

			strComm.Append(
@"where "
			);


			strComm.Append(
@"idInvoiceLines = @idInvoiceLines
"
			);


			comm.CommandText	= strComm.ToString();

			foreach( string field in this.modifiedFields.FieldNames )
			{
				if ((this.fields[field] is DateTime && ((DateTime)this.fields[field]) == Defaults.NullDate))
					comm.Parameters.AddWithValue("@" +  field, DBNull.Value);
				else 
				{
					comm.Parameters.AddWithValue("@" +  field, fields[field]);
				}
			}

			comm.Parameters.AddWithValue("@idInvoiceLines", this.fields[IDINVOICELINES]);

			if ( DatabaseContext.DBTransaction != null )
			{
				comm.Transaction = DatabaseContext.DBTransaction;
			}

			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( conn == null )
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			if ( conn.State == System.Data.ConnectionState.Closed ) 
			{
				conn.Open();
			}

			if ( Defaults.OutputSqlToStream ) 
			{	
				// Write SQL to stream for debug
				Defaults.AddCommandToStream(comm);
				return;
			}

			if ( comm.ExecuteNonQuery() == 0 )
			{
				// No records affected by the Update! 
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}
		
		/// <summary>
		/// Remove a _btblInvoiceLines.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public void Delete() 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLines");
			
			SqlConnection	conn	= RecordWrapperBase.dbConn;

			SqlCommand comm	= new SqlCommand("", conn);
			
			StringBuilder strComm = new StringBuilder();
			
			strComm.Append(
@"delete from [_btblInvoiceLines] where "
			);

			bool first = true;
			foreach( string field in this.readOnlyFields.FieldNames )
			{
				if (!first)
					strComm.Append("\n	 and ");

				strComm.Append(field + " = @" + field + "\n");

				first = false;
			}

			comm.CommandText	= strComm.ToString();

			foreach( string field in this.readOnlyFields.FieldNames )
			{
				comm.Parameters.AddWithValue("@" + field, this.fields[field]);
			}

			if ( conn == null )
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if ( conn.State == System.Data.ConnectionState.Closed ) 
			{
				conn.Open();
			}
		
			if ( DatabaseContext.DBTransaction != null )
			{
				comm.Transaction = DatabaseContext.DBTransaction;
			}

			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( Defaults.OutputSqlToStream ) 
			{	
				// Write SQL to stream for debug
				Defaults.AddCommandToStream(comm);
				return;
			}

			if (comm.ExecuteNonQuery() == 0)
			{
				// No records affected by the Delete! 
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}
		
		/// <summary>
		/// Static Remove method
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		public static void Delete(long idInvoiceLines) 
		{
			System.Diagnostics.Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from _btblInvoiceLines");
			
			SqlConnection	conn	= RecordWrapperBase.dbConn;

			SqlCommand comm	= new SqlCommand("", conn);
			
			comm.CommandText = 
@"delete from [_btblInvoiceLines] 
				where idInvoiceLines = @idInvoiceLines ";

			comm.Parameters.AddWithValue("@idInvoiceLines", idInvoiceLines);

			if ( conn == null )
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if ( conn.State == System.Data.ConnectionState.Closed ) 
			{
				conn.Open();
			}
		
			if ( DatabaseContext.DBTransaction != null )
			{
				comm.Transaction = DatabaseContext.DBTransaction;
			}

			comm.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if ( Defaults.OutputSqlToStream ) 
			{	
				// Write SQL to stream for debug
				Defaults.AddCommandToStream(comm);
				return;
			}

			if (comm.ExecuteNonQuery() == 0)
			{
				// No records affected by the Delete! 
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}

		}
		
		#endregion
		#region Properties
		
		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) idInvoiceLines
		/// </summary>
		/// <value>
		///	A long containing idInvoiceLines.
		/// (db type: bigint)		/// </value>
		public long idInvoiceLines
		{
			get { return (System.Convert.ToInt64(this.readOnlyFields[IDINVOICELINES])); } 
			set { this.readOnlyFields[IDINVOICELINES] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iInvoiceID
		/// </summary>
		/// <value>
		///	A long containing iInvoiceID.
		/// (db type: bigint)		/// </value>
		public long iInvoiceID
		{
			get { return (System.Convert.ToInt64(this.fields[IINVOICEID])); } 
			set { this.fields[IINVOICEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iOrigLineID
		/// </summary>
		/// <value>
		///	A long containing iOrigLineID.
		/// (db type: bigint)		/// </value>
		public long iOrigLineID
		{
			get { return (System.Convert.ToInt64(this.fields[IORIGLINEID])); } 
			set { this.fields[IORIGLINEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iGrvLineID
		/// </summary>
		/// <value>
		///	A long containing iGrvLineID.
		/// (db type: bigint)		/// </value>
		public long iGrvLineID
		{
			get { return (System.Convert.ToInt64(this.fields[IGRVLINEID])); } 
			set { this.fields[IGRVLINEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iLineDocketMode
		/// </summary>
		/// <value>
		///	A int containing iLineDocketMode.
		/// (db type: int)		/// </value>
		public int iLineDocketMode
		{
			get { return ((int)this.fields[ILINEDOCKETMODE]); } 
			set { this.fields[ILINEDOCKETMODE] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) cDescription
		/// </summary>
		/// <value>
		///	A string containing cDescription.
		/// (db type: nvarchar)		/// </value>
		public string cDescription
		{
			get { return ((string)this.fields[CDESCRIPTION]); } 
			set 
			{
				if ( value == null )
				{
					this.fields[CDESCRIPTION] = String.Empty;
					return;
				}
				else
				{
					if ( value.Length > 100 )  
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDescription' in table '_btblInvoiceLines' accepts a maximum character length of 100.");
					}
					else 
					{
						this.fields[CDESCRIPTION] = value;
					}
				}
			} 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iUnitsOfMeasureStockingID
		/// </summary>
		/// <value>
		///	A int containing iUnitsOfMeasureStockingID.
		/// (db type: int)		/// </value>
		public int iUnitsOfMeasureStockingID
		{
			get { return ((int)this.fields[IUNITSOFMEASURESTOCKINGID]); } 
			set { this.fields[IUNITSOFMEASURESTOCKINGID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iUnitsOfMeasureCategoryID
		/// </summary>
		/// <value>
		///	A int containing iUnitsOfMeasureCategoryID.
		/// (db type: int)		/// </value>
		public int iUnitsOfMeasureCategoryID
		{
			get { return ((int)this.fields[IUNITSOFMEASURECATEGORYID]); } 
			set { this.fields[IUNITSOFMEASURECATEGORYID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iUnitsOfMeasureID
		/// </summary>
		/// <value>
		///	A int containing iUnitsOfMeasureID.
		/// (db type: int)		/// </value>
		public int iUnitsOfMeasureID
		{
			get { return ((int)this.fields[IUNITSOFMEASUREID]); } 
			set { this.fields[IUNITSOFMEASUREID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantity
		/// </summary>
		/// <value>
		///	A double containing fQuantity.
		/// (db type: float)		/// </value>
		public double fQuantity
		{
			get { return ((double)this.fields[FQUANTITY]); } 
			set { this.fields[FQUANTITY] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChange
		/// </summary>
		/// <value>
		///	A double containing fQtyChange.
		/// (db type: float)		/// </value>
		public double fQtyChange
		{
			get { return ((double)this.fields[FQTYCHANGE]); } 
			set { this.fields[FQTYCHANGE] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcess
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcess.
		/// (db type: float)		/// </value>
		public double fQtyToProcess
		{
			get { return ((double)this.fields[FQTYTOPROCESS]); } 
			set { this.fields[FQTYTOPROCESS] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcess
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcess.
		/// (db type: float)		/// </value>
		public double fQtyLastProcess
		{
			get { return ((double)this.fields[FQTYLASTPROCESS]); } 
			set { this.fields[FQTYLASTPROCESS] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessed
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessed.
		/// (db type: float)		/// </value>
		public double fQtyProcessed
		{
			get { return ((double)this.fields[FQTYPROCESSED]); } 
			set { this.fields[FQTYPROCESSED] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyReserved
		/// </summary>
		/// <value>
		///	A double containing fQtyReserved.
		/// (db type: float)		/// </value>
		public double fQtyReserved
		{
			get { return ((double)this.fields[FQTYRESERVED]); } 
			set { this.fields[FQTYRESERVED] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyReservedChange
		/// </summary>
		/// <value>
		///	A double containing fQtyReservedChange.
		/// (db type: float)		/// </value>
		public double fQtyReservedChange
		{
			get { return ((double)this.fields[FQTYRESERVEDCHANGE]); } 
			set { this.fields[FQTYRESERVEDCHANGE] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) cLineNotes
		/// </summary>
		/// <value>
		///	A string containing cLineNotes.
		/// (db type: ntext)		/// </value>
		public string cLineNotes
		{
			get { return ((string)this.fields[CLINENOTES]); } 
			set 
			{
				if ( value == null )
				{
					this.fields[CLINENOTES] = String.Empty;
					return;
				}
				else
				{
					if ( value.Length > 2147483647 )  
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cLineNotes' in table '_btblInvoiceLines' accepts a maximum character length of 2147483647.");
					}
					else 
					{
						this.fields[CLINENOTES] = value;
					}
				}
			} 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fUnitPriceExcl
		/// </summary>
		/// <value>
		///	A double containing fUnitPriceExcl.
		/// (db type: float)		/// </value>
		public double fUnitPriceExcl
		{
			get { return ((double)this.fields[FUNITPRICEEXCL]); } 
			set { this.fields[FUNITPRICEEXCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fUnitPriceIncl
		/// </summary>
		/// <value>
		///	A double containing fUnitPriceIncl.
		/// (db type: float)		/// </value>
		public double fUnitPriceIncl
		{
			get { return ((double)this.fields[FUNITPRICEINCL]); } 
			set { this.fields[FUNITPRICEINCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iUnitPriceOverrideReasonID
		/// </summary>
		/// <value>
		///	A int containing iUnitPriceOverrideReasonID.
		/// (db type: int)		/// </value>
		public int iUnitPriceOverrideReasonID
		{
			get { return ((int)this.fields[IUNITPRICEOVERRIDEREASONID]); } 
			set { this.fields[IUNITPRICEOVERRIDEREASONID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fUnitCost
		/// </summary>
		/// <value>
		///	A double containing fUnitCost.
		/// (db type: float)		/// </value>
		public double fUnitCost
		{
			get { return ((double)this.fields[FUNITCOST]); } 
			set { this.fields[FUNITCOST] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fLineDiscount
		/// </summary>
		/// <value>
		///	A double containing fLineDiscount.
		/// (db type: float)		/// </value>
		public double fLineDiscount
		{
			get { return ((double)this.fields[FLINEDISCOUNT]); } 
			set { this.fields[FLINEDISCOUNT] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iLineDiscountReasonID
		/// </summary>
		/// <value>
		///	A int containing iLineDiscountReasonID.
		/// (db type: int)		/// </value>
		public int iLineDiscountReasonID
		{
			get { return ((int)this.fields[ILINEDISCOUNTREASONID]); } 
			set { this.fields[ILINEDISCOUNTREASONID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iReturnReasonID
		/// </summary>
		/// <value>
		///	A int containing iReturnReasonID.
		/// (db type: int)		/// </value>
		public int iReturnReasonID
		{
			get { return ((int)this.fields[IRETURNREASONID]); } 
			set { this.fields[IRETURNREASONID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fTaxRate
		/// </summary>
		/// <value>
		///	A double containing fTaxRate.
		/// (db type: float)		/// </value>
		public double fTaxRate
		{
			get { return ((double)this.fields[FTAXRATE]); } 
			set { this.fields[FTAXRATE] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) bIsSerialItem
		/// </summary>
		/// <value>
		///	A bool containing bIsSerialItem.
		/// (db type: bit)		/// </value>
		public bool bIsSerialItem
		{
			get { return ((bool)this.fields[BISSERIALITEM]); } 
			set { this.fields[BISSERIALITEM] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) bIsWhseItem
		/// </summary>
		/// <value>
		///	A bool containing bIsWhseItem.
		/// (db type: bit)		/// </value>
		public bool bIsWhseItem
		{
			get { return ((bool)this.fields[BISWHSEITEM]); } 
			set { this.fields[BISWHSEITEM] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fAddCost
		/// </summary>
		/// <value>
		///	A double containing fAddCost.
		/// (db type: float)		/// </value>
		public double fAddCost
		{
			get { return ((double)this.fields[FADDCOST]); } 
			set { this.fields[FADDCOST] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) cTradeinItem
		/// </summary>
		/// <value>
		///	A string containing cTradeinItem.
		/// (db type: nvarchar)		/// </value>
		public string cTradeinItem
		{
			get { return ((string)this.fields[CTRADEINITEM]); } 
			set 
			{
				if ( value == null )
				{
					this.fields[CTRADEINITEM] = String.Empty;
					return;
				}
				else
				{
					if ( value.Length > 20 )  
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTradeinItem' in table '_btblInvoiceLines' accepts a maximum character length of 20.");
					}
					else 
					{
						this.fields[CTRADEINITEM] = value;
					}
				}
			} 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iStockCodeID
		/// </summary>
		/// <value>
		///	A int containing iStockCodeID.
		/// (db type: int)		/// </value>
		public int iStockCodeID
		{
			get { return ((int)this.fields[ISTOCKCODEID]); } 
			set { this.fields[ISTOCKCODEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iJobID
		/// </summary>
		/// <value>
		///	A int containing iJobID.
		/// (db type: int)		/// </value>
		public int iJobID
		{
			get { return ((int)this.fields[IJOBID]); } 
			set { this.fields[IJOBID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iWarehouseID
		/// </summary>
		/// <value>
		///	A int containing iWarehouseID.
		/// (db type: int)		/// </value>
		public int iWarehouseID
		{
			get { return ((int)this.fields[IWAREHOUSEID]); } 
			set { this.fields[IWAREHOUSEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iTaxTypeID
		/// </summary>
		/// <value>
		///	A int containing iTaxTypeID.
		/// (db type: int)		/// </value>
		public int iTaxTypeID
		{
			get { return ((int)this.fields[ITAXTYPEID]); } 
			set { this.fields[ITAXTYPEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iPriceListNameID
		/// </summary>
		/// <value>
		///	A int containing iPriceListNameID.
		/// (db type: int)		/// </value>
		public int iPriceListNameID
		{
			get { return ((int)this.fields[IPRICELISTNAMEID]); } 
			set { this.fields[IPRICELISTNAMEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTotIncl
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTotIncl.
		/// (db type: float)		/// </value>
		public double fQuantityLineTotIncl
		{
			get { return ((double)this.fields[FQUANTITYLINETOTINCL]); } 
			set { this.fields[FQUANTITYLINETOTINCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTotExcl
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTotExcl.
		/// (db type: float)		/// </value>
		public double fQuantityLineTotExcl
		{
			get { return ((double)this.fields[FQUANTITYLINETOTEXCL]); } 
			set { this.fields[FQUANTITYLINETOTEXCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTotInclNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTotInclNoDisc.
		/// (db type: float)		/// </value>
		public double fQuantityLineTotInclNoDisc
		{
			get { return ((double)this.fields[FQUANTITYLINETOTINCLNODISC]); } 
			set { this.fields[FQUANTITYLINETOTINCLNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTotExclNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTotExclNoDisc.
		/// (db type: float)		/// </value>
		public double fQuantityLineTotExclNoDisc
		{
			get { return ((double)this.fields[FQUANTITYLINETOTEXCLNODISC]); } 
			set { this.fields[FQUANTITYLINETOTEXCLNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTaxAmount
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTaxAmount.
		/// (db type: float)		/// </value>
		public double fQuantityLineTaxAmount
		{
			get { return ((double)this.fields[FQUANTITYLINETAXAMOUNT]); } 
			set { this.fields[FQUANTITYLINETAXAMOUNT] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTaxAmountNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTaxAmountNoDisc.
		/// (db type: float)		/// </value>
		public double fQuantityLineTaxAmountNoDisc
		{
			get { return ((double)this.fields[FQUANTITYLINETAXAMOUNTNODISC]); } 
			set { this.fields[FQUANTITYLINETAXAMOUNTNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTotIncl
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTotIncl.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTotIncl
		{
			get { return ((double)this.fields[FQTYCHANGELINETOTINCL]); } 
			set { this.fields[FQTYCHANGELINETOTINCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTotExcl
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTotExcl.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTotExcl
		{
			get { return ((double)this.fields[FQTYCHANGELINETOTEXCL]); } 
			set { this.fields[FQTYCHANGELINETOTEXCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTotInclNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTotInclNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTotInclNoDisc
		{
			get { return ((double)this.fields[FQTYCHANGELINETOTINCLNODISC]); } 
			set { this.fields[FQTYCHANGELINETOTINCLNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTotExclNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTotExclNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTotExclNoDisc
		{
			get { return ((double)this.fields[FQTYCHANGELINETOTEXCLNODISC]); } 
			set { this.fields[FQTYCHANGELINETOTEXCLNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTaxAmount
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTaxAmount.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTaxAmount
		{
			get { return ((double)this.fields[FQTYCHANGELINETAXAMOUNT]); } 
			set { this.fields[FQTYCHANGELINETAXAMOUNT] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTaxAmountNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTaxAmountNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTaxAmountNoDisc
		{
			get { return ((double)this.fields[FQTYCHANGELINETAXAMOUNTNODISC]); } 
			set { this.fields[FQTYCHANGELINETAXAMOUNTNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTotIncl
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTotIncl.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTotIncl
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETOTINCL]); } 
			set { this.fields[FQTYTOPROCESSLINETOTINCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTotExcl
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTotExcl.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTotExcl
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETOTEXCL]); } 
			set { this.fields[FQTYTOPROCESSLINETOTEXCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTotInclNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTotInclNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTotInclNoDisc
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETOTINCLNODISC]); } 
			set { this.fields[FQTYTOPROCESSLINETOTINCLNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTotExclNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTotExclNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTotExclNoDisc
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETOTEXCLNODISC]); } 
			set { this.fields[FQTYTOPROCESSLINETOTEXCLNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTaxAmount
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTaxAmount.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTaxAmount
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETAXAMOUNT]); } 
			set { this.fields[FQTYTOPROCESSLINETAXAMOUNT] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTaxAmountNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTaxAmountNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTaxAmountNoDisc
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETAXAMOUNTNODISC]); } 
			set { this.fields[FQTYTOPROCESSLINETAXAMOUNTNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTotIncl
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTotIncl.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTotIncl
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETOTINCL]); } 
			set { this.fields[FQTYLASTPROCESSLINETOTINCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTotExcl
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTotExcl.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTotExcl
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETOTEXCL]); } 
			set { this.fields[FQTYLASTPROCESSLINETOTEXCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTotInclNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTotInclNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTotInclNoDisc
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETOTINCLNODISC]); } 
			set { this.fields[FQTYLASTPROCESSLINETOTINCLNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTotExclNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTotExclNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTotExclNoDisc
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETOTEXCLNODISC]); } 
			set { this.fields[FQTYLASTPROCESSLINETOTEXCLNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTaxAmount
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTaxAmount.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTaxAmount
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETAXAMOUNT]); } 
			set { this.fields[FQTYLASTPROCESSLINETAXAMOUNT] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTaxAmountNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTaxAmountNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTaxAmountNoDisc
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETAXAMOUNTNODISC]); } 
			set { this.fields[FQTYLASTPROCESSLINETAXAMOUNTNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTotIncl
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTotIncl.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTotIncl
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETOTINCL]); } 
			set { this.fields[FQTYPROCESSEDLINETOTINCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTotExcl
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTotExcl.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTotExcl
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETOTEXCL]); } 
			set { this.fields[FQTYPROCESSEDLINETOTEXCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTotInclNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTotInclNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTotInclNoDisc
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETOTINCLNODISC]); } 
			set { this.fields[FQTYPROCESSEDLINETOTINCLNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTotExclNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTotExclNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTotExclNoDisc
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETOTEXCLNODISC]); } 
			set { this.fields[FQTYPROCESSEDLINETOTEXCLNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTaxAmount
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTaxAmount.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTaxAmount
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETAXAMOUNT]); } 
			set { this.fields[FQTYPROCESSEDLINETAXAMOUNT] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTaxAmountNoDisc
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTaxAmountNoDisc.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTaxAmountNoDisc
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETAXAMOUNTNODISC]); } 
			set { this.fields[FQTYPROCESSEDLINETAXAMOUNTNODISC] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fUnitPriceExclForeign
		/// </summary>
		/// <value>
		///	A double containing fUnitPriceExclForeign.
		/// (db type: float)		/// </value>
		public double fUnitPriceExclForeign
		{
			get { return ((double)this.fields[FUNITPRICEEXCLFOREIGN]); } 
			set { this.fields[FUNITPRICEEXCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fUnitPriceInclForeign
		/// </summary>
		/// <value>
		///	A double containing fUnitPriceInclForeign.
		/// (db type: float)		/// </value>
		public double fUnitPriceInclForeign
		{
			get { return ((double)this.fields[FUNITPRICEINCLFOREIGN]); } 
			set { this.fields[FUNITPRICEINCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fUnitCostForeign
		/// </summary>
		/// <value>
		///	A double containing fUnitCostForeign.
		/// (db type: float)		/// </value>
		public double fUnitCostForeign
		{
			get { return ((double)this.fields[FUNITCOSTFOREIGN]); } 
			set { this.fields[FUNITCOSTFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fAddCostForeign
		/// </summary>
		/// <value>
		///	A double containing fAddCostForeign.
		/// (db type: float)		/// </value>
		public double fAddCostForeign
		{
			get { return ((double)this.fields[FADDCOSTFOREIGN]); } 
			set { this.fields[FADDCOSTFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTotInclForeign
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTotInclForeign.
		/// (db type: float)		/// </value>
		public double fQuantityLineTotInclForeign
		{
			get { return ((double)this.fields[FQUANTITYLINETOTINCLFOREIGN]); } 
			set { this.fields[FQUANTITYLINETOTINCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTotExclForeign
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTotExclForeign.
		/// (db type: float)		/// </value>
		public double fQuantityLineTotExclForeign
		{
			get { return ((double)this.fields[FQUANTITYLINETOTEXCLFOREIGN]); } 
			set { this.fields[FQUANTITYLINETOTEXCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTotInclNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTotInclNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQuantityLineTotInclNoDiscForeign
		{
			get { return ((double)this.fields[FQUANTITYLINETOTINCLNODISCFOREIGN]); } 
			set { this.fields[FQUANTITYLINETOTINCLNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTotExclNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTotExclNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQuantityLineTotExclNoDiscForeign
		{
			get { return ((double)this.fields[FQUANTITYLINETOTEXCLNODISCFOREIGN]); } 
			set { this.fields[FQUANTITYLINETOTEXCLNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTaxAmountForeign
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTaxAmountForeign.
		/// (db type: float)		/// </value>
		public double fQuantityLineTaxAmountForeign
		{
			get { return ((double)this.fields[FQUANTITYLINETAXAMOUNTFOREIGN]); } 
			set { this.fields[FQUANTITYLINETAXAMOUNTFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityLineTaxAmountNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQuantityLineTaxAmountNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQuantityLineTaxAmountNoDiscForeign
		{
			get { return ((double)this.fields[FQUANTITYLINETAXAMOUNTNODISCFOREIGN]); } 
			set { this.fields[FQUANTITYLINETAXAMOUNTNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTotInclForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTotInclForeign.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTotInclForeign
		{
			get { return ((double)this.fields[FQTYCHANGELINETOTINCLFOREIGN]); } 
			set { this.fields[FQTYCHANGELINETOTINCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTotExclForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTotExclForeign.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTotExclForeign
		{
			get { return ((double)this.fields[FQTYCHANGELINETOTEXCLFOREIGN]); } 
			set { this.fields[FQTYCHANGELINETOTEXCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTotInclNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTotInclNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTotInclNoDiscForeign
		{
			get { return ((double)this.fields[FQTYCHANGELINETOTINCLNODISCFOREIGN]); } 
			set { this.fields[FQTYCHANGELINETOTINCLNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTotExclNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTotExclNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTotExclNoDiscForeign
		{
			get { return ((double)this.fields[FQTYCHANGELINETOTEXCLNODISCFOREIGN]); } 
			set { this.fields[FQTYCHANGELINETOTEXCLNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTaxAmountForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTaxAmountForeign.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTaxAmountForeign
		{
			get { return ((double)this.fields[FQTYCHANGELINETAXAMOUNTFOREIGN]); } 
			set { this.fields[FQTYCHANGELINETAXAMOUNTFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeLineTaxAmountNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeLineTaxAmountNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyChangeLineTaxAmountNoDiscForeign
		{
			get { return ((double)this.fields[FQTYCHANGELINETAXAMOUNTNODISCFOREIGN]); } 
			set { this.fields[FQTYCHANGELINETAXAMOUNTNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTotInclForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTotInclForeign.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTotInclForeign
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETOTINCLFOREIGN]); } 
			set { this.fields[FQTYTOPROCESSLINETOTINCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTotExclForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTotExclForeign.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTotExclForeign
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETOTEXCLFOREIGN]); } 
			set { this.fields[FQTYTOPROCESSLINETOTEXCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTotInclNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTotInclNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTotInclNoDiscForeign
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETOTINCLNODISCFOREIGN]); } 
			set { this.fields[FQTYTOPROCESSLINETOTINCLNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTotExclNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTotExclNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTotExclNoDiscForeign
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETOTEXCLNODISCFOREIGN]); } 
			set { this.fields[FQTYTOPROCESSLINETOTEXCLNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTaxAmountForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTaxAmountForeign.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTaxAmountForeign
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETAXAMOUNTFOREIGN]); } 
			set { this.fields[FQTYTOPROCESSLINETAXAMOUNTFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessLineTaxAmountNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessLineTaxAmountNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyToProcessLineTaxAmountNoDiscForeign
		{
			get { return ((double)this.fields[FQTYTOPROCESSLINETAXAMOUNTNODISCFOREIGN]); } 
			set { this.fields[FQTYTOPROCESSLINETAXAMOUNTNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTotInclForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTotInclForeign.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTotInclForeign
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETOTINCLFOREIGN]); } 
			set { this.fields[FQTYLASTPROCESSLINETOTINCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTotExclForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTotExclForeign.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTotExclForeign
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETOTEXCLFOREIGN]); } 
			set { this.fields[FQTYLASTPROCESSLINETOTEXCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTotInclNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTotInclNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTotInclNoDiscForeign
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETOTINCLNODISCFOREIGN]); } 
			set { this.fields[FQTYLASTPROCESSLINETOTINCLNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTotExclNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTotExclNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTotExclNoDiscForeign
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETOTEXCLNODISCFOREIGN]); } 
			set { this.fields[FQTYLASTPROCESSLINETOTEXCLNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTaxAmountForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTaxAmountForeign.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTaxAmountForeign
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETAXAMOUNTFOREIGN]); } 
			set { this.fields[FQTYLASTPROCESSLINETAXAMOUNTFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessLineTaxAmountNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessLineTaxAmountNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessLineTaxAmountNoDiscForeign
		{
			get { return ((double)this.fields[FQTYLASTPROCESSLINETAXAMOUNTNODISCFOREIGN]); } 
			set { this.fields[FQTYLASTPROCESSLINETAXAMOUNTNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTotInclForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTotInclForeign.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTotInclForeign
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETOTINCLFOREIGN]); } 
			set { this.fields[FQTYPROCESSEDLINETOTINCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTotExclForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTotExclForeign.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTotExclForeign
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETOTEXCLFOREIGN]); } 
			set { this.fields[FQTYPROCESSEDLINETOTEXCLFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTotInclNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTotInclNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTotInclNoDiscForeign
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETOTINCLNODISCFOREIGN]); } 
			set { this.fields[FQTYPROCESSEDLINETOTINCLNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTotExclNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTotExclNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTotExclNoDiscForeign
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETOTEXCLNODISCFOREIGN]); } 
			set { this.fields[FQTYPROCESSEDLINETOTEXCLNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTaxAmountForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTaxAmountForeign.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTaxAmountForeign
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETAXAMOUNTFOREIGN]); } 
			set { this.fields[FQTYPROCESSEDLINETAXAMOUNTFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedLineTaxAmountNoDiscForeign
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedLineTaxAmountNoDiscForeign.
		/// (db type: float)		/// </value>
		public double fQtyProcessedLineTaxAmountNoDiscForeign
		{
			get { return ((double)this.fields[FQTYPROCESSEDLINETAXAMOUNTNODISCFOREIGN]); } 
			set { this.fields[FQTYPROCESSEDLINETAXAMOUNTNODISCFOREIGN] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iLineRepID
		/// </summary>
		/// <value>
		///	A int containing iLineRepID.
		/// (db type: int)		/// </value>
		public int iLineRepID
		{
			get { return ((int)this.fields[ILINEREPID]); } 
			set { this.fields[ILINEREPID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iLineProjectID
		/// </summary>
		/// <value>
		///	A int containing iLineProjectID.
		/// (db type: int)		/// </value>
		public int iLineProjectID
		{
			get { return ((int)this.fields[ILINEPROJECTID]); } 
			set { this.fields[ILINEPROJECTID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iLedgerAccountID
		/// </summary>
		/// <value>
		///	A int containing iLedgerAccountID.
		/// (db type: int)		/// </value>
		public int iLedgerAccountID
		{
			get { return ((int)this.fields[ILEDGERACCOUNTID]); } 
			set { this.fields[ILEDGERACCOUNTID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iModule
		/// </summary>
		/// <value>
		///	A int containing iModule.
		/// (db type: int)		/// </value>
		public int iModule
		{
			get { return ((int)this.fields[IMODULE]); } 
			set { this.fields[IMODULE] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) bChargeCom
		/// </summary>
		/// <value>
		///	A bool containing bChargeCom.
		/// (db type: bit)		/// </value>
		public bool bChargeCom
		{
			get { return ((bool)this.fields[BCHARGECOM]); } 
			set { this.fields[BCHARGECOM] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) bIsLotItem
		/// </summary>
		/// <value>
		///	A bool containing bIsLotItem.
		/// (db type: bit)		/// </value>
		public bool bIsLotItem
		{
			get { return ((bool)this.fields[BISLOTITEM]); } 
			set { this.fields[BISLOTITEM] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iMFPID
		/// </summary>
		/// <value>
		///	A int containing iMFPID.
		/// (db type: int)		/// </value>
		public int iMFPID
		{
			get { return ((int)this.fields[IMFPID]); } 
			set { this.fields[IMFPID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iLineID
		/// </summary>
		/// <value>
		///	A int containing iLineID.
		/// (db type: int)		/// </value>
		public int iLineID
		{
			get { return ((int)this.fields[ILINEID]); } 
			set { this.fields[ILINEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iLinkedLineID
		/// </summary>
		/// <value>
		///	A long containing iLinkedLineID.
		/// (db type: bigint)		/// </value>
		public long iLinkedLineID
		{
			get { return (System.Convert.ToInt64(this.fields[ILINKEDLINEID])); } 
			set { this.fields[ILINKEDLINEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLinkedUsed
		/// </summary>
		/// <value>
		///	A double containing fQtyLinkedUsed.
		/// (db type: float)		/// </value>
		public double fQtyLinkedUsed
		{
			get { return ((double)this.fields[FQTYLINKEDUSED]); } 
			set { this.fields[FQTYLINKEDUSED] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fUnitPriceInclOrig
		/// </summary>
		/// <value>
		///	A double containing fUnitPriceInclOrig.
		/// (db type: float)		/// </value>
		public double fUnitPriceInclOrig
		{
			get { return ((double)this.fields[FUNITPRICEINCLORIG]); } 
			set { this.fields[FUNITPRICEINCLORIG] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fUnitPriceExclOrig
		/// </summary>
		/// <value>
		///	A double containing fUnitPriceExclOrig.
		/// (db type: float)		/// </value>
		public double fUnitPriceExclOrig
		{
			get { return ((double)this.fields[FUNITPRICEEXCLORIG]); } 
			set { this.fields[FUNITPRICEEXCLORIG] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fUnitPriceInclForeignOrig
		/// </summary>
		/// <value>
		///	A double containing fUnitPriceInclForeignOrig.
		/// (db type: float)		/// </value>
		public double fUnitPriceInclForeignOrig
		{
			get { return ((double)this.fields[FUNITPRICEINCLFOREIGNORIG]); } 
			set { this.fields[FUNITPRICEINCLFOREIGNORIG] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fUnitPriceExclForeignOrig
		/// </summary>
		/// <value>
		///	A double containing fUnitPriceExclForeignOrig.
		/// (db type: float)		/// </value>
		public double fUnitPriceExclForeignOrig
		{
			get { return ((double)this.fields[FUNITPRICEEXCLFOREIGNORIG]); } 
			set { this.fields[FUNITPRICEEXCLFOREIGNORIG] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iDeliveryMethodID
		/// </summary>
		/// <value>
		///	A int containing iDeliveryMethodID.
		/// (db type: int)		/// </value>
		public int iDeliveryMethodID
		{
			get { return ((int)this.fields[IDELIVERYMETHODID]); } 
			set { this.fields[IDELIVERYMETHODID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyDeliver
		/// </summary>
		/// <value>
		///	A double containing fQtyDeliver.
		/// (db type: float)		/// </value>
		public double fQtyDeliver
		{
			get { return ((double)this.fields[FQTYDELIVER]); } 
			set { this.fields[FQTYDELIVER] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) dDeliveryDate
		/// </summary>
		/// <value>
		///	A DateTime containing dDeliveryDate.
		/// (db type: datetime)		/// </value>
		public DateTime dDeliveryDate
		{
			get { if ( this.fields[DDELIVERYDATE] == System.DBNull.Value ) return Defaults.NullDate; else return ((DateTime)this.fields[DDELIVERYDATE]); } 
			set { this.fields[DDELIVERYDATE] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iDeliveryStatus
		/// </summary>
		/// <value>
		///	A int containing iDeliveryStatus.
		/// (db type: int)		/// </value>
		public int iDeliveryStatus
		{
			get { return ((int)this.fields[IDELIVERYSTATUS]); } 
			set { this.fields[IDELIVERYSTATUS] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyForDelivery
		/// </summary>
		/// <value>
		///	A double containing fQtyForDelivery.
		/// (db type: float)		/// </value>
		public double fQtyForDelivery
		{
			get { return ((double)this.fields[FQTYFORDELIVERY]); } 
			set { this.fields[FQTYFORDELIVERY] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) bPromotionApplied
		/// </summary>
		/// <value>
		///	A bool containing bPromotionApplied.
		/// (db type: bit)		/// </value>
		public bool bPromotionApplied
		{
			get { return ((bool)this.fields[BPROMOTIONAPPLIED]); } 
			set { this.fields[BPROMOTIONAPPLIED] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fPromotionPriceExcl
		/// </summary>
		/// <value>
		///	A double containing fPromotionPriceExcl.
		/// (db type: float)		/// </value>
		public double fPromotionPriceExcl
		{
			get { return ((double)this.fields[FPROMOTIONPRICEEXCL]); } 
			set { this.fields[FPROMOTIONPRICEEXCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fPromotionPriceIncl
		/// </summary>
		/// <value>
		///	A double containing fPromotionPriceIncl.
		/// (db type: float)		/// </value>
		public double fPromotionPriceIncl
		{
			get { return ((double)this.fields[FPROMOTIONPRICEINCL]); } 
			set { this.fields[FPROMOTIONPRICEINCL] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) cPromotionCode
		/// </summary>
		/// <value>
		///	A string containing cPromotionCode.
		/// (db type: nvarchar)		/// </value>
		public string cPromotionCode
		{
			get { return ((string)this.fields[CPROMOTIONCODE]); } 
			set 
			{
				if ( value == null )
				{
					this.fields[CPROMOTIONCODE] = String.Empty;
					return;
				}
				else
				{
					if ( value.Length > 20 )  
					{
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPromotionCode' in table '_btblInvoiceLines' accepts a maximum character length of 20.");
					}
					else 
					{
						this.fields[CPROMOTIONCODE] = value;
					}
				}
			} 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iSOLinkedPOLineID
		/// </summary>
		/// <value>
		///	A long containing iSOLinkedPOLineID.
		/// (db type: bigint)		/// </value>
		public long iSOLinkedPOLineID
		{
			get { return (System.Convert.ToInt64(this.fields[ISOLINKEDPOLINEID])); } 
			set { this.fields[ISOLINKEDPOLINEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fLength
		/// </summary>
		/// <value>
		///	A double containing fLength.
		/// (db type: float)		/// </value>
		public double fLength
		{
			get { return ((double)this.fields[FLENGTH]); } 
			set { this.fields[FLENGTH] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fWidth
		/// </summary>
		/// <value>
		///	A double containing fWidth.
		/// (db type: float)		/// </value>
		public double fWidth
		{
			get { return ((double)this.fields[FWIDTH]); } 
			set { this.fields[FWIDTH] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fHeight
		/// </summary>
		/// <value>
		///	A double containing fHeight.
		/// (db type: float)		/// </value>
		public double fHeight
		{
			get { return ((double)this.fields[FHEIGHT]); } 
			set { this.fields[FHEIGHT] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iPieces
		/// </summary>
		/// <value>
		///	A int containing iPieces.
		/// (db type: int)		/// </value>
		public int iPieces
		{
			get { return ((int)this.fields[IPIECES]); } 
			set { this.fields[IPIECES] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iPiecesToProcess
		/// </summary>
		/// <value>
		///	A int containing iPiecesToProcess.
		/// (db type: int)		/// </value>
		public int iPiecesToProcess
		{
			get { return ((int)this.fields[IPIECESTOPROCESS]); } 
			set { this.fields[IPIECESTOPROCESS] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iPiecesLastProcess
		/// </summary>
		/// <value>
		///	A int containing iPiecesLastProcess.
		/// (db type: int)		/// </value>
		public int iPiecesLastProcess
		{
			get { return ((int)this.fields[IPIECESLASTPROCESS]); } 
			set { this.fields[IPIECESLASTPROCESS] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iPiecesProcessed
		/// </summary>
		/// <value>
		///	A int containing iPiecesProcessed.
		/// (db type: int)		/// </value>
		public int iPiecesProcessed
		{
			get { return ((int)this.fields[IPIECESPROCESSED]); } 
			set { this.fields[IPIECESPROCESSED] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iPiecesReserved
		/// </summary>
		/// <value>
		///	A int containing iPiecesReserved.
		/// (db type: int)		/// </value>
		public int iPiecesReserved
		{
			get { return ((int)this.fields[IPIECESRESERVED]); } 
			set { this.fields[IPIECESRESERVED] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iPiecesDeliver
		/// </summary>
		/// <value>
		///	A int containing iPiecesDeliver.
		/// (db type: int)		/// </value>
		public int iPiecesDeliver
		{
			get { return ((int)this.fields[IPIECESDELIVER]); } 
			set { this.fields[IPIECESDELIVER] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iPiecesForDelivery
		/// </summary>
		/// <value>
		///	A int containing iPiecesForDelivery.
		/// (db type: int)		/// </value>
		public int iPiecesForDelivery
		{
			get { return ((int)this.fields[IPIECESFORDELIVERY]); } 
			set { this.fields[IPIECESFORDELIVERY] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQuantityUR
		/// </summary>
		/// <value>
		///	A double containing fQuantityUR.
		/// (db type: float)		/// </value>
		public double fQuantityUR
		{
			get { return ((double)this.fields[FQUANTITYUR]); } 
			set { this.fields[FQUANTITYUR] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyChangeUR
		/// </summary>
		/// <value>
		///	A double containing fQtyChangeUR.
		/// (db type: float)		/// </value>
		public double fQtyChangeUR
		{
			get { return ((double)this.fields[FQTYCHANGEUR]); } 
			set { this.fields[FQTYCHANGEUR] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyToProcessUR
		/// </summary>
		/// <value>
		///	A double containing fQtyToProcessUR.
		/// (db type: float)		/// </value>
		public double fQtyToProcessUR
		{
			get { return ((double)this.fields[FQTYTOPROCESSUR]); } 
			set { this.fields[FQTYTOPROCESSUR] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLastProcessUR
		/// </summary>
		/// <value>
		///	A double containing fQtyLastProcessUR.
		/// (db type: float)		/// </value>
		public double fQtyLastProcessUR
		{
			get { return ((double)this.fields[FQTYLASTPROCESSUR]); } 
			set { this.fields[FQTYLASTPROCESSUR] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyProcessedUR
		/// </summary>
		/// <value>
		///	A double containing fQtyProcessedUR.
		/// (db type: float)		/// </value>
		public double fQtyProcessedUR
		{
			get { return ((double)this.fields[FQTYPROCESSEDUR]); } 
			set { this.fields[FQTYPROCESSEDUR] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyReservedUR
		/// </summary>
		/// <value>
		///	A double containing fQtyReservedUR.
		/// (db type: float)		/// </value>
		public double fQtyReservedUR
		{
			get { return ((double)this.fields[FQTYRESERVEDUR]); } 
			set { this.fields[FQTYRESERVEDUR] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyReservedChangeUR
		/// </summary>
		/// <value>
		///	A double containing fQtyReservedChangeUR.
		/// (db type: float)		/// </value>
		public double fQtyReservedChangeUR
		{
			get { return ((double)this.fields[FQTYRESERVEDCHANGEUR]); } 
			set { this.fields[FQTYRESERVEDCHANGEUR] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyDeliverUR
		/// </summary>
		/// <value>
		///	A double containing fQtyDeliverUR.
		/// (db type: float)		/// </value>
		public double fQtyDeliverUR
		{
			get { return ((double)this.fields[FQTYDELIVERUR]); } 
			set { this.fields[FQTYDELIVERUR] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyForDeliveryUR
		/// </summary>
		/// <value>
		///	A double containing fQtyForDeliveryUR.
		/// (db type: float)		/// </value>
		public double fQtyForDeliveryUR
		{
			get { return ((double)this.fields[FQTYFORDELIVERYUR]); } 
			set { this.fields[FQTYFORDELIVERYUR] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fQtyLinkedUsedUR
		/// </summary>
		/// <value>
		///	A double containing fQtyLinkedUsedUR.
		/// (db type: float)		/// </value>
		public double fQtyLinkedUsedUR
		{
			get { return ((double)this.fields[FQTYLINKEDUSEDUR]); } 
			set { this.fields[FQTYLINKEDUSEDUR] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iPiecesLinkedUsed
		/// </summary>
		/// <value>
		///	A int containing iPiecesLinkedUsed.
		/// (db type: int)		/// </value>
		public int iPiecesLinkedUsed
		{
			get { return ((int)this.fields[IPIECESLINKEDUSED]); } 
			set { this.fields[IPIECESLINKEDUSED] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iSalesWhseID
		/// </summary>
		/// <value>
		///	A int containing iSalesWhseID.
		/// (db type: int)		/// </value>
		public int iSalesWhseID
		{
			get { return ((int)this.fields[ISALESWHSEID]); } 
			set { this.fields[ISALESWHSEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) _btblInvoiceLines_iBranchID
		/// </summary>
		/// <value>
		///	A int containing _btblInvoiceLines_iBranchID.
		/// (db type: int)		/// </value>
		public int _btblInvoiceLines_iBranchID
		{
			get { return ((int)this.fields[_BTBLINVOICELINES_IBRANCHID]); } 
			set { this.fields[_BTBLINVOICELINES_IBRANCHID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (machine generated) _btblInvoiceLines_dCreatedDate
		/// </summary>
		/// <value>
		///	A DateTime containing _btblInvoiceLines_dCreatedDate.
		/// (db type: datetime)		/// </value>
		public DateTime _btblInvoiceLines_dCreatedDate
		{
			get { if ( this.fields[_BTBLINVOICELINES_DCREATEDDATE] == System.DBNull.Value ) return Defaults.NullDate; else return ((DateTime)this.fields[_BTBLINVOICELINES_DCREATEDDATE]); } 
		}

		/// <summary>
		/// Accessor for the table property (machine generated) _btblInvoiceLines_dModifiedDate
		/// </summary>
		/// <value>
		///	A DateTime containing _btblInvoiceLines_dModifiedDate.
		/// (db type: datetime)		/// </value>
		public DateTime _btblInvoiceLines_dModifiedDate
		{
			get { if ( this.fields[_BTBLINVOICELINES_DMODIFIEDDATE] == System.DBNull.Value ) return Defaults.NullDate; else return ((DateTime)this.fields[_BTBLINVOICELINES_DMODIFIEDDATE]); } 
		}

		/// <summary>
		/// Accessor for the table property (machine generated) _btblInvoiceLines_iCreatedBranchID
		/// </summary>
		/// <value>
		///	A int containing _btblInvoiceLines_iCreatedBranchID.
		/// (db type: int)		/// </value>
		public int _btblInvoiceLines_iCreatedBranchID
		{
			get { return ((int)this.fields[_BTBLINVOICELINES_ICREATEDBRANCHID]); } 
		}

		/// <summary>
		/// Accessor for the table property (machine generated) _btblInvoiceLines_iModifiedBranchID
		/// </summary>
		/// <value>
		///	A int containing _btblInvoiceLines_iModifiedBranchID.
		/// (db type: int)		/// </value>
		public int _btblInvoiceLines_iModifiedBranchID
		{
			get { return ((int)this.fields[_BTBLINVOICELINES_IMODIFIEDBRANCHID]); } 
		}

		/// <summary>
		/// Accessor for the table property (machine generated) _btblInvoiceLines_iCreatedAgentID
		/// </summary>
		/// <value>
		///	A int containing _btblInvoiceLines_iCreatedAgentID.
		/// (db type: int)		/// </value>
		public int _btblInvoiceLines_iCreatedAgentID
		{
			get { return ((int)this.fields[_BTBLINVOICELINES_ICREATEDAGENTID]); } 
		}

		/// <summary>
		/// Accessor for the table property (machine generated) _btblInvoiceLines_iModifiedAgentID
		/// </summary>
		/// <value>
		///	A int containing _btblInvoiceLines_iModifiedAgentID.
		/// (db type: int)		/// </value>
		public int _btblInvoiceLines_iModifiedAgentID
		{
			get { return ((int)this.fields[_BTBLINVOICELINES_IMODIFIEDAGENTID]); } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iMajorIndustryCodeID
		/// </summary>
		/// <value>
		///	A int containing iMajorIndustryCodeID.
		/// (db type: int)		/// </value>
		public int iMajorIndustryCodeID
		{
			get { return ((int)this.fields[IMAJORINDUSTRYCODEID]); } 
			set { this.fields[IMAJORINDUSTRYCODEID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) iCancellationReasonID
		/// </summary>
		/// <value>
		///	A int containing iCancellationReasonID.
		/// (db type: int)		/// </value>
		public int iCancellationReasonID
		{
			get { return ((int)this.fields[ICANCELLATIONREASONID]); } 
			set { this.fields[ICANCELLATIONREASONID] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) bReverseChargeApplied
		/// </summary>
		/// <value>
		///	A bool containing bReverseChargeApplied.
		/// (db type: bit)		/// </value>
		public bool bReverseChargeApplied
		{
			get { return ((bool)this.fields[BREVERSECHARGEAPPLIED]); } 
			set { this.fields[BREVERSECHARGEAPPLIED] = value; } 
		}

		/// <summary>
		/// Accessor for the table property (SQL primary or secondary key) fRecommendedRetailPrice
		/// </summary>
		/// <value>
		///	A double containing fRecommendedRetailPrice.
		/// (db type: float)		/// </value>
		public double fRecommendedRetailPrice
		{
			get { return ((double)this.fields[FRECOMMENDEDRETAILPRICE]); } 
			set { this.fields[FRECOMMENDEDRETAILPRICE] = value; } 
		}		
		#endregion
		
		#region Object Cloning Methods
		
		/// <summary>
		/// Creates a copy of this record with its own field manager.
		/// </summary>
		public override object Clone()
		{
			var clone = this.MemberwiseClone() as DBInvoiceLines;
			clone.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			clone.mapFieldManager();
			return clone;
		}
		
		#endregion
	}
	
	#endregion
}
