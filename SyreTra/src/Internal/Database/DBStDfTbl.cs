/*
 * Maps one row of the StDfTbl table onto a RecordWrapperBase subclass. The constructor declares
 * every column with a starting value, and typed properties read and write those values through the
 * fields collection; text setters reject values longer than the column. Get loads a row by key or
 * by a SQL condition, while GetID and List query without loading an instance. Insert, Update and
 * the two Delete methods write back. Every method opens the shared connection when it is closed
 * and joins DatabaseContext.DBTransaction when one is set. A typical path is GetRecord or Get to
 * fill the fields, property setters to change them, then Update, which sends only the names in
 * modifiedFields and matches the row on idStDfTbl.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Text;

using SyreTra;

namespace SyreTra.Internal.Database 
{
	/// <summary>
	/// Database class wrapper for the StDfTbl table.
	/// </summary>
	internal class DBStDfTbl : RecordWrapperBase, ICacheable
	{
		#region Database field constants
		/// <summary>
		/// Spliced into every statement inside square brackets, so the SQL reads [StDfTbl]; the
		/// constructor also copies it into the inherited tableName field.
		/// </summary>
		public const string TABLENAME = "StDfTbl";
		/// <summary>
		/// Primary key column. Get(int), Update and Delete(int) write this name literally into
		/// their where clauses, GetID selects it, and Insert stores the identity value returned by
		/// scope_identity() under this key.
		/// </summary>
		public const string IDSTDFTBL = "idStDfTbl";
		/// <summary>
		/// From here on each constant is a column name. The constructor declares it, its property
		/// indexes fields with it, and Get, Update and Delete place column names straight into SQL
		/// text. A constant, its declaration and its property must therefore all use the same
		/// string.
		/// </summary>
		public const string AUTOINVNUM = "AutoInvNum";
		public const string INVPREF = "InvPref";
		public const string INVNUM = "InvNum";
		public const string INVTRCODEID = "InvTrCodeID";
		public const string AUTORTSNUM = "AutoRtsNum";
		public const string RTSPREF = "RtsPref";
		public const string RTSNUM = "RtsNum";
		public const string RTSTRCODEID = "RtsTrCodeID";
		public const string AUTOCRNNUM = "AutoCrnNum";
		public const string CRNPREF = "CrnPref";
		public const string CRNNUM = "CrnNum";
		public const string CRNTRCODEID = "CrnTrCodeID";
		public const string AUTOGRVNUM = "AutoGrvNum";
		public const string GRVPREF = "GrvPref";
		public const string GRVNUM = "GrvNum";
		/// <summary>
		/// Flags such as this one are declared with false and exposed as bool properties with no
		/// extra checks.
		/// </summary>
		public const string BINVGRVSPLIT = "bInvGrvSplit";
		public const string SINVTRCODEID = "SInvTrCodeID";
		public const string GRVTRCODEID = "GrvTrCodeID";
		public const string SINVGLVARACCID = "SInvGLVarAccID";
		public const string ADJTRCODEID = "AdjTrCodeID";
		/// <summary>
		/// One of the single-character text columns; the constructor gives it string.Empty and its
		/// setter allows at most one character.
		/// </summary>
		public const string NEG_QTY = "Neg_Qty";
		public const string DECIMALS = "Decimals";
		public const string QUANTDEC = "QuantDec";
		public const string GRVNUMOPT = "GRVNumOpt";
		public const string SHOWINACTIVE = "ShowInactive";
		public const string INVAUTODISC = "InvAutoDisc";
		public const string CRNAUTODISC = "CrnAutoDisc";
		public const string GRVAUTODISC = "GrvAutoDisc";
		public const string RTSAUTODISC = "RtsAutoDisc";
		public const string SERIALPERLINE = "SerialPerLine";
		public const string GRVSPLITTAXTYPEID = "GrvSplitTaxTypeID";
		public const string RTSNUMOPT = "RTSNumOpt";
		public const string AUTOCODE = "AutoCode";
		public const string AUTOCODELENGTH = "AutoCodeLength";
		public const string AUTOCODEALPHALENGTH = "AutoCodeAlphaLength";
		public const string FILTERSTARTLENGTH = "FilterStartLength";
		public const string DEFAULTADJDESC = "DefaultAdjDesc";
		public const string INVCOUNTAUTO = "InvCountAuto";
		public const string INVCOUNTPREFIX = "InvCountPrefix";
		public const string INVCOUNTNUM = "InvCountNum";
		/// <summary>
		/// The Pad columns are plain ints declared with 0. Their setters take any int, including
		/// negative values, with no range check.
		/// </summary>
		public const string INVPAD = "InvPad";
		public const string RTSPAD = "RTSPad";
		public const string CRNPAD = "CRNPad";
		public const string GRVPAD = "GRVPad";
		public const string AUTOCODENUM = "AutoCodeNum";
		public const string AUTOCODEPREF = "AutoCodePref";
		public const string INVCOUNTPAD = "InvCountPad";
		public const string AUTOQUOTENUM = "AutoQuoteNum";
		public const string QUOTEPREF = "QuotePref";
		public const string QUOTENUM = "QuoteNum";
		public const string QUOTEPAD = "QuotePad";
		public const string AUTOTEMPLATENUM = "AutoTemplateNum";
		public const string TEMPLATEPREF = "TemplatePref";
		public const string TEMPLATENUM = "TemplateNum";
		public const string TEMPLATEPAD = "TemplatePad";
		/// <summary>
		/// The four tax type columns, one per document kind, are ints declared with 0 and carry no
		/// validation here.
		/// </summary>
		public const string IINVTAXTYPEID = "iINVTaxTypeID";
		public const string ICRNTAXTYPEID = "iCRNTaxTypeID";
		public const string IGRVTAXTYPEID = "iGRVTaxTypeID";
		public const string IRTSTAXTYPEID = "iRTSTaxTypeID";
		public const string IPAYMENTTRCODESID = "iPaymentTrCodesID";
		public const string ISERIALFILTERSTLENGTH = "iSerialFilterStLength";
		public const string BSERIALFILTERSTART = "bSerialFilterStart";
		public const string BSERIALFILTERPROCESSING = "bSerialFilterProcessing";
		public const string BGRVSPLITUSEEXEMPTTAX = "bGrvSplitUseExemptTax";
		/// <summary>
		/// Seven separate segment type columns with identical int properties. Nothing in this class
		/// links them to the bUseInvSeg flag declared after them.
		/// </summary>
		public const string IINVSEG1TYPEID = "iInvSeg1TypeID";
		public const string IINVSEG2TYPEID = "iInvSeg2TypeID";
		public const string IINVSEG3TYPEID = "iInvSeg3TypeID";
		public const string IINVSEG4TYPEID = "iInvSeg4TypeID";
		public const string IINVSEG5TYPEID = "iInvSeg5TypeID";
		public const string IINVSEG6TYPEID = "iInvSeg6TypeID";
		public const string IINVSEG7TYPEID = "iInvSeg7TypeID";
		public const string BUSEINVSEG = "bUseInvSeg";
		public const string BPOSTREPPERLINE = "bPostRepPerLine";
		public const string ICOSTDECIMALS = "iCostDecimals";
		public const string BPOSTPROJECTPERLINE = "bPostProjectPerLine";
		public const string IDEFAULTLOTSTATUS = "iDefaultLotStatus";
		public const string BUSEUPPERITEMCODE = "bUseUpperItemCode";
		public const string IPRICELISTNAMEID1 = "iPriceListNameID1";
		public const string IPRICELISTNAMEID2 = "iPriceListNameID2";
		public const string IPRICELISTNAMEID3 = "iPriceListNameID3";
		public const string BNEGQTYWARN = "bNegQtyWarn";
		public const string BISPERPETUAL = "bIsPerpetual";
		public const string BISINCLUSIVE = "bIsInclusive";
		public const string ICOSTINGMETHOD = "iCostingMethod";
		public const string IDEFSTOCKCOSTVARIANCEACCID = "iDefStockCostVarianceAccID";
		public const string BCOSTPERWAREHOUSE = "bCostPerWarehouse";
		public const string BINVJRBATCHAUTONUM = "bInvJrBatchAutoNum";
		/// <summary>
		/// The c-prefixed text columns in this block are limited to 25 characters by their setters,
		/// the same limit as the document prefixes above.
		/// </summary>
		public const string CINVJRBATCHPREFIX = "cInvJrBatchPrefix";
		public const string IINVJRBATCHPADLENGTH = "iInvJrBatchPadLength";
		public const string BINVJRREFAUTONUM = "bInvJrRefAutoNum";
		public const string CINVJRREFPREFIX = "cInvJrRefPrefix";
		public const string IINVJRREFPADLENGTH = "iInvJrRefPadLength";
		public const string IINVJRTRCODEID = "iInvJrTrCodeID";
		public const string BFORCEPROJECT = "bForceProject";
		public const string BFORCEREP = "bForceRep";
		public const string BARCHIVEQUOTES = "bArchiveQuotes";
		public const string BSERIALPROCESSACTLOOKUP = "bSerialProcessActLookup";
		public const string BINVLINEPOSTDOCDESC = "bInvLinePostDocDesc";
		public const string BFINLINEPOSTDOCDESC = "bFinLinePostDocDesc";
		public const string BFORCEEXTORDERNUM = "bForceExtOrderNum";
		public const string BFORCESUPPLIERINVNUMBER = "bForceSupplierInvNumber";
		public const string BUNIQUEINVNUM = "bUniqueInvNum";
		public const string BUNIQUERTSNUM = "bUniqueRtsNum";
		public const string BUNIQUECRNNUM = "bUniqueCrnNum";
		public const string BUNIQUEGRVNUM = "bUniqueGrvNum";
		public const string BUNIQUEQUOTENUM = "bUniqueQuoteNum";
		public const string BUNIQUETEMPLATENUM = "bUniqueTemplateNum";
		public const string BUNIQUEINVCOUNTNUM = "bUniqueInvCountNum";
		public const string BUNIQUEEXTORDERNUM = "bUniqueExtOrderNum";
		public const string BUNIQUESUPPLIERINVNUM = "bUniqueSupplierInvNum";
		/// <summary>
		/// A text column limited to 11 characters. Like the other text columns, only its length is
		/// checked.
		/// </summary>
		public const string CCOSTPRICEENCODINGKEY = "cCostPriceEncodingKey";
		public const string FDEFAULTGPPERCENT = "fDefaultGPPercent";
		public const string BALLOWPOSTENDER = "bAllowPOSTender";
		public const string BALLOWNEGSTOCKDEF = "bAllowNegStockDef";
		public const string BCALCULATETAXPERLINE = "bCalculateTaxPerLine";
		public const string IINVCOUNTAGENTID = "iInvCountAgentID";
		public const string IINVCOUNTPROMPTOPT = "iInvCountPromptOpt";
		/// <summary>
		/// The only date column besides the audit dates. It is declared with Defaults.NullDate, and
		/// its getter maps DBNull to that same value.
		/// </summary>
		public const string DINVCOUNTLASTPROMPT = "dInvCountLastPrompt";
		public const string BINVPRCUPDBATCHAUTONUM = "bInvPrcUpdBatchAutoNum";
		public const string CINVPRCUPDBATCHPREFIX = "cInvPrcUpdBatchPrefix";
		public const string IINVPRCUPDBATCHPADLENGTH = "iInvPrcUpdBatchPadLength";
		public const string BAUTOLOTALLOC = "bAutoLotAlloc";
		public const string IAUTOLOTALLOCTYPE = "iAutoLotAllocType";
		public const string BINVPRCUPDREFAUTONUM = "bInvPrcUpdRefAutoNum";
		public const string CINVPRCUPDREFPREFIX = "cInvPrcUpdRefPrefix";
		public const string IINVPRCUPDREFPADLENGTH = "iInvPrcUpdRefPadLength";
		public const string BPOSTDELIVERYPERLINE = "bPostDeliveryPerLine";
		public const string BADDTODELIVERYDATE = "bAddToDeliveryDate";
		public const string IADDTODELIVERYTYPE = "iAddToDeliveryType";
		public const string IADDDELIVERYDAYS = "iAddDeliveryDays";
		public const string BFORCEDELIVERYINV = "bForceDeliveryINV";
		public const string BFORCEDELIVERYCRN = "bForceDeliveryCRN";
		public const string BFORCEDELIVERYGRV = "bForceDeliveryGRV";
		public const string BFORCEDELIVERYRTS = "bForceDeliveryRTS";
		public const string BPOSTCOSTVARIANCEGLLINE = "bPostCostVarianceGLLine";
		public const string BUSEDIMENSIONS = "bUseDimensions";
		public const string BSELLUSINGDIMENSIONS = "bSellUsingDimensions";
		public const string BBUYUSINGDIMENSIONS = "bBuyUsingDimensions";
		/// <summary>
		/// A varchar column, where the other text columns are nvarchar. The setter still counts
		/// .NET characters against the 5-character limit.
		/// </summary>
		public const string CDEFMEASUREMENT = "cDefMeasurement";
		public const string CMEASUREMENTROUNDING = "cMeasurementRounding";
		public const string CROUNDINGOPTION = "cRoundingOption";
		public const string BUSESALESORDERS = "bUseSalesOrders";
		public const string BUSEUOM = "bUseUOM";
		public const string BINVISSUESPLIT = "bInvIssueSplit";
		public const string IINVISSUESPLITACCRUALACCID = "iInvIssueSplitAccrualAccID";
		public const string BAUTOGIVNUMBER = "bAutoGIVNumber";
		public const string BUNIQUEGIVNUM = "bUniqueGIVNum";
		public const string CGIVPREFIX = "cGIVPrefix";
		public const string CGIVNUMBER = "cGIVNumber";
		public const string IGIVPAD = "iGIVPad";
		public const string BAUTOCGRNUMBER = "bAutoCGRNumber";
		public const string BUNIQUECGRNUM = "bUniqueCGRNum";
		public const string CCGRPREFIX = "cCGRPrefix";
		public const string CCGRNUMBER = "cCGRNumber";
		public const string ICGRPAD = "iCGRPad";
		public const string BRTSAVERAGECOSTVARIANCE = "bRTSAverageCostVariance";
		public const string BCOSTPERLOT = "bCostPerLot";
		/// <summary>
		/// Handed to the base class as branchIDFieldName at the end of the constructor. Unlike the
		/// other StDfTbl_ columns that follow, it has a setter.
		/// </summary>
		public const string STDFTBL_IBRANCHID = "StDfTbl_iBranchID";
		/// <summary>
		/// The created and modified date, branch and agent columns that follow are declared like
		/// any other column. Their properties expose only getters, so callers of this class can
		/// read them but not assign them.
		/// </summary>
		public const string STDFTBL_DCREATEDDATE = "StDfTbl_dCreatedDate";
		public const string STDFTBL_DMODIFIEDDATE = "StDfTbl_dModifiedDate";
		public const string STDFTBL_ICREATEDBRANCHID = "StDfTbl_iCreatedBranchID";
		public const string STDFTBL_IMODIFIEDBRANCHID = "StDfTbl_iModifiedBranchID";
		public const string STDFTBL_ICREATEDAGENTID = "StDfTbl_iCreatedAgentID";
		public const string STDFTBL_IMODIFIEDAGENTID = "StDfTbl_iModifiedAgentID";
		/// <summary>
		/// The service-group, cancellation and SBSI columns follow the same int, bool and text
		/// patterns as the columns before them.
		/// </summary>
		public const string BUSEDEFSERVICEGROUP = "bUseDefServiceGroup";
		public const string IDEFSERVICEGROUPID = "iDefServiceGroupID";
		public const string BFORCECANCELLATIONREASON = "bForceCancellationReason";
		public const string BPOSTCANCELLATIONREASONPERLINE = "bPostCancellationReasonPerLine";
		public const string BAUTOSBSINUMBER = "bAutoSBSINumber";
		public const string BUNIQUESBSINUMBER = "bUniqueSBSINumber";
		public const string CSBSIPREFIX = "cSBSIPrefix";
		public const string CSBSINUMBER = "cSBSINumber";
		public const string ISBSIPAD = "iSBSIPad";
		#endregion

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DBStDfTbl()
		{
			// Writes a trace line only when the verbose level of Defaults.TraceSwitch is on. Every
			// method in the class opens with a line like this, so a trace listener can follow
			// construction and each database call in order.
			Trace.WriteLineIf (global::SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating StDfTbl");
			
			// Declares every column with the value a new instance holds until Get replaces it: 0
			// for numeric columns, false for flags, string.Empty for text and Defaults.NullDate
			// for dates. Insert and Update send a DateTime equal to NullDate as SQL NULL, so a
			// date left at its starting value reaches the database as NULL rather than as the
			// sentinel.
			fieldManager.Declare (IDSTDFTBL, 0);
			fieldManager.Declare (AUTOINVNUM, false);
			fieldManager.Declare (INVPREF, string.Empty);
			fieldManager.Declare (INVNUM, string.Empty);
			fieldManager.Declare (INVTRCODEID, 0);
			fieldManager.Declare (AUTORTSNUM, false);
			fieldManager.Declare (RTSPREF, string.Empty);
			fieldManager.Declare (RTSNUM, string.Empty);
			fieldManager.Declare (RTSTRCODEID, 0);
			fieldManager.Declare (AUTOCRNNUM, false);
			fieldManager.Declare (CRNPREF, string.Empty);
			fieldManager.Declare (CRNNUM, string.Empty);
			fieldManager.Declare (CRNTRCODEID, 0);
			fieldManager.Declare (AUTOGRVNUM, false);
			fieldManager.Declare (GRVPREF, string.Empty);
			fieldManager.Declare (GRVNUM, string.Empty);
			fieldManager.Declare (BINVGRVSPLIT, false);
			fieldManager.Declare (SINVTRCODEID, 0);
			fieldManager.Declare (GRVTRCODEID, 0);
			fieldManager.Declare (SINVGLVARACCID, 0);
			fieldManager.Declare (ADJTRCODEID, 0);
			// Text columns with a one-character limit, such as this one and the four AutoDisc
			// columns below, start as the empty string, which passes their length checks.
			fieldManager.Declare (NEG_QTY, string.Empty);
			fieldManager.Declare (DECIMALS, (short)0);
			fieldManager.Declare (QUANTDEC, (short)0);
			fieldManager.Declare (GRVNUMOPT, string.Empty);
			fieldManager.Declare (SHOWINACTIVE, string.Empty);
			fieldManager.Declare (INVAUTODISC, string.Empty);
			fieldManager.Declare (CRNAUTODISC, string.Empty);
			fieldManager.Declare (GRVAUTODISC, string.Empty);
			fieldManager.Declare (RTSAUTODISC, string.Empty);
			fieldManager.Declare (SERIALPERLINE, (short)0);
			fieldManager.Declare (GRVSPLITTAXTYPEID, 0);
			fieldManager.Declare (RTSNUMOPT, string.Empty);
			fieldManager.Declare (AUTOCODE, false);
			fieldManager.Declare (AUTOCODELENGTH, 0);
			fieldManager.Declare (AUTOCODEALPHALENGTH, 0);
			fieldManager.Declare (FILTERSTARTLENGTH, 0);
			fieldManager.Declare (DEFAULTADJDESC, false);
			fieldManager.Declare (INVCOUNTAUTO, false);
			fieldManager.Declare (INVCOUNTPREFIX, string.Empty);
			fieldManager.Declare (INVCOUNTNUM, string.Empty);
			fieldManager.Declare (INVPAD, 0);
			fieldManager.Declare (RTSPAD, 0);
			fieldManager.Declare (CRNPAD, 0);
			fieldManager.Declare (GRVPAD, 0);
			fieldManager.Declare (AUTOCODENUM, 0);
			fieldManager.Declare (AUTOCODEPREF, string.Empty);
			fieldManager.Declare (INVCOUNTPAD, 0);
			fieldManager.Declare (AUTOQUOTENUM, false);
			fieldManager.Declare (QUOTEPREF, string.Empty);
			fieldManager.Declare (QUOTENUM, 0);
			fieldManager.Declare (QUOTEPAD, 0);
			fieldManager.Declare (AUTOTEMPLATENUM, false);
			fieldManager.Declare (TEMPLATEPREF, string.Empty);
			fieldManager.Declare (TEMPLATENUM, 0);
			fieldManager.Declare (TEMPLATEPAD, 0);
			fieldManager.Declare (IINVTAXTYPEID, 0);
			fieldManager.Declare (ICRNTAXTYPEID, 0);
			fieldManager.Declare (IGRVTAXTYPEID, 0);
			fieldManager.Declare (IRTSTAXTYPEID, 0);
			fieldManager.Declare (IPAYMENTTRCODESID, 0);
			fieldManager.Declare (ISERIALFILTERSTLENGTH, 0);
			fieldManager.Declare (BSERIALFILTERSTART, false);
			fieldManager.Declare (BSERIALFILTERPROCESSING, false);
			fieldManager.Declare (BGRVSPLITUSEEXEMPTTAX, false);
			fieldManager.Declare (IINVSEG1TYPEID, 0);
			fieldManager.Declare (IINVSEG2TYPEID, 0);
			fieldManager.Declare (IINVSEG3TYPEID, 0);
			fieldManager.Declare (IINVSEG4TYPEID, 0);
			fieldManager.Declare (IINVSEG5TYPEID, 0);
			fieldManager.Declare (IINVSEG6TYPEID, 0);
			fieldManager.Declare (IINVSEG7TYPEID, 0);
			fieldManager.Declare (BUSEINVSEG, false);
			fieldManager.Declare (BPOSTREPPERLINE, false);
			fieldManager.Declare (ICOSTDECIMALS, (short)0);
			fieldManager.Declare (BPOSTPROJECTPERLINE, false);
			fieldManager.Declare (IDEFAULTLOTSTATUS, 0);
			fieldManager.Declare (BUSEUPPERITEMCODE, false);
			fieldManager.Declare (IPRICELISTNAMEID1, 0);
			fieldManager.Declare (IPRICELISTNAMEID2, 0);
			fieldManager.Declare (IPRICELISTNAMEID3, 0);
			fieldManager.Declare (BNEGQTYWARN, false);
			fieldManager.Declare (BISPERPETUAL, false);
			fieldManager.Declare (BISINCLUSIVE, false);
			fieldManager.Declare (ICOSTINGMETHOD, 0);
			fieldManager.Declare (IDEFSTOCKCOSTVARIANCEACCID, 0);
			fieldManager.Declare (BCOSTPERWAREHOUSE, false);
			fieldManager.Declare (BINVJRBATCHAUTONUM, false);
			fieldManager.Declare (CINVJRBATCHPREFIX, string.Empty);
			fieldManager.Declare (IINVJRBATCHPADLENGTH, 0);
			fieldManager.Declare (BINVJRREFAUTONUM, false);
			fieldManager.Declare (CINVJRREFPREFIX, string.Empty);
			fieldManager.Declare (IINVJRREFPADLENGTH, 0);
			fieldManager.Declare (IINVJRTRCODEID, 0);
			fieldManager.Declare (BFORCEPROJECT, false);
			fieldManager.Declare (BFORCEREP, false);
			fieldManager.Declare (BARCHIVEQUOTES, false);
			fieldManager.Declare (BSERIALPROCESSACTLOOKUP, false);
			fieldManager.Declare (BINVLINEPOSTDOCDESC, false);
			fieldManager.Declare (BFINLINEPOSTDOCDESC, false);
			fieldManager.Declare (BFORCEEXTORDERNUM, false);
			fieldManager.Declare (BFORCESUPPLIERINVNUMBER, false);
			fieldManager.Declare (BUNIQUEINVNUM, false);
			fieldManager.Declare (BUNIQUERTSNUM, false);
			fieldManager.Declare (BUNIQUECRNNUM, false);
			fieldManager.Declare (BUNIQUEGRVNUM, false);
			fieldManager.Declare (BUNIQUEQUOTENUM, false);
			fieldManager.Declare (BUNIQUETEMPLATENUM, false);
			fieldManager.Declare (BUNIQUEINVCOUNTNUM, false);
			fieldManager.Declare (BUNIQUEEXTORDERNUM, false);
			fieldManager.Declare (BUNIQUESUPPLIERINVNUM, false);
			fieldManager.Declare (CCOSTPRICEENCODINGKEY, string.Empty);
			fieldManager.Declare (FDEFAULTGPPERCENT, 0.0d);
			fieldManager.Declare (BALLOWPOSTENDER, false);
			fieldManager.Declare (BALLOWNEGSTOCKDEF, false);
			fieldManager.Declare (BCALCULATETAXPERLINE, false);
			fieldManager.Declare (IINVCOUNTAGENTID, 0);
			fieldManager.Declare (IINVCOUNTPROMPTOPT, 0);
			// Declared with Defaults.NullDate. The dInvCountLastPrompt getter also returns
			// NullDate for a stored DBNull, so callers compare against NullDate and never need to
			// test for DBNull.
			fieldManager.Declare (DINVCOUNTLASTPROMPT, global::SyreTra.Defaults.NullDate);
			fieldManager.Declare (BINVPRCUPDBATCHAUTONUM, false);
			fieldManager.Declare (CINVPRCUPDBATCHPREFIX, string.Empty);
			fieldManager.Declare (IINVPRCUPDBATCHPADLENGTH, 0);
			fieldManager.Declare (BAUTOLOTALLOC, false);
			fieldManager.Declare (IAUTOLOTALLOCTYPE, 0);
			fieldManager.Declare (BINVPRCUPDREFAUTONUM, false);
			fieldManager.Declare (CINVPRCUPDREFPREFIX, string.Empty);
			fieldManager.Declare (IINVPRCUPDREFPADLENGTH, 0);
			fieldManager.Declare (BPOSTDELIVERYPERLINE, false);
			fieldManager.Declare (BADDTODELIVERYDATE, false);
			fieldManager.Declare (IADDTODELIVERYTYPE, 0);
			fieldManager.Declare (IADDDELIVERYDAYS, 0);
			fieldManager.Declare (BFORCEDELIVERYINV, false);
			fieldManager.Declare (BFORCEDELIVERYCRN, false);
			fieldManager.Declare (BFORCEDELIVERYGRV, false);
			fieldManager.Declare (BFORCEDELIVERYRTS, false);
			fieldManager.Declare (BPOSTCOSTVARIANCEGLLINE, false);
			fieldManager.Declare (BUSEDIMENSIONS, false);
			fieldManager.Declare (BSELLUSINGDIMENSIONS, false);
			fieldManager.Declare (BBUYUSINGDIMENSIONS, false);
			fieldManager.Declare (CDEFMEASUREMENT, string.Empty);
			fieldManager.Declare (CMEASUREMENTROUNDING, string.Empty);
			fieldManager.Declare (CROUNDINGOPTION, string.Empty);
			fieldManager.Declare (BUSESALESORDERS, false);
			fieldManager.Declare (BUSEUOM, false);
			fieldManager.Declare (BINVISSUESPLIT, false);
			fieldManager.Declare (IINVISSUESPLITACCRUALACCID, 0);
			fieldManager.Declare (BAUTOGIVNUMBER, false);
			fieldManager.Declare (BUNIQUEGIVNUM, false);
			fieldManager.Declare (CGIVPREFIX, string.Empty);
			fieldManager.Declare (CGIVNUMBER, string.Empty);
			fieldManager.Declare (IGIVPAD, 0);
			fieldManager.Declare (BAUTOCGRNUMBER, false);
			fieldManager.Declare (BUNIQUECGRNUM, false);
			fieldManager.Declare (CCGRPREFIX, string.Empty);
			fieldManager.Declare (CCGRNUMBER, string.Empty);
			fieldManager.Declare (ICGRPAD, 0);
			fieldManager.Declare (BRTSAVERAGECOSTVARIANCE, false);
			fieldManager.Declare (BCOSTPERLOT, false);
			// This branch column is the one named through branchIDFieldName below.
			fieldManager.Declare (STDFTBL_IBRANCHID, 0);
			// Audit dates start at Defaults.NullDate. Their getters turn a stored DBNull into the
			// same value, so a new instance and a row with NULL dates read identically.
			fieldManager.Declare (STDFTBL_DCREATEDDATE, global::SyreTra.Defaults.NullDate);
			fieldManager.Declare (STDFTBL_DMODIFIEDDATE, global::SyreTra.Defaults.NullDate);
			fieldManager.Declare (STDFTBL_ICREATEDBRANCHID, 0);
			fieldManager.Declare (STDFTBL_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare (STDFTBL_ICREATEDAGENTID, 0);
			fieldManager.Declare (STDFTBL_IMODIFIEDAGENTID, 0);
			fieldManager.Declare (BUSEDEFSERVICEGROUP, false);
			fieldManager.Declare (IDEFSERVICEGROUPID, 0);
			fieldManager.Declare (BFORCECANCELLATIONREASON, false);
			fieldManager.Declare (BPOSTCANCELLATIONREASONPERLINE, false);
			fieldManager.Declare (BAUTOSBSINUMBER, false);
			fieldManager.Declare (BUNIQUESBSINUMBER, false);
			fieldManager.Declare (CSBSIPREFIX, string.Empty);
			fieldManager.Declare (CSBSINUMBER, string.Empty);
			fieldManager.Declare (ISBSIPAD, 0);

			// idStDfTbl is declared a second time, now with a third argument of true, after every
			// other column. It is the only column declared twice and the only one whose property
			// goes through readOnlyFields instead of fields. The instance Delete builds its where
			// clause from the names in readOnlyFields.
			fieldManager.Declare (IDSTDFTBL, 0, true);
			
			// Stores the table name on the inherited tableName field. The SQL built in this class
			// uses TABLENAME directly rather than this field.
			tableName =	TABLENAME;
			// Sets the inherited branchIDFieldName to the branch column. Nothing else in this
			// class reads it.
			branchIDFieldName = STDFTBL_IBRANCHID;
		}

		/// <summary>
		/// Factory that returns a loaded instance in one call. It rejects 0 before touching the
		/// database, creates an instance through the constructor so that every column is declared,
		/// and loads the row through Get(int), which throws if no row has that key. Negative values
		/// pass the zero check and fail in Get only if no row matches.
		/// </summary>
		public static DBStDfTbl GetRecord (int idStDfTbl)
		{
			Trace.WriteLineIf (global::SyreTra.Defaults.TraceSwitch.TraceVerbose, "Creating StDfTbl from PK");
			
			// 0 is also the value the constructor gives idStDfTbl. Passing the key of an instance
			// that was never inserted or loaded therefore ends here, with an exception thrown
			// before any connection is opened.
			if (idStDfTbl == 0)
				throw new EvolutionDatabaseException ("Cannot instantiate StDfTbl with idStDfTbl == 0");

			// The instance exists before the query runs. If Get throws, the instance is dropped
			// and the caller receives only the exception.
			DBStDfTbl rw = new DBStDfTbl ();
			// Get(int) fills the instance in place. The same object is returned, already holding
			// the row's values.
			rw.Get (idStDfTbl);
			return rw;
		}

		/// <summary>
		/// Retrieves a record based on the PK of the current table.
		/// </summary>
		public override void Get(int idStDfTbl)
		{
			// Turns the key into a text condition and hands it to Get(string). For 7, the criteria
			// string is a newline and tabs, then 'idStDfTbl = 7', then more whitespace. That
			// whitespace does no harm in the SQL and is trimmed away for the not-found message.
			string criteria = null;
			criteria = string.Format (@"
				idStDfTbl = {0} 
			", idStDfTbl);
			// Loading by key and loading by custom condition share one code path, one connection
			// routine and one not-found error.
			Get(criteria);
		}

		/// <summary>
		/// Retrieves a record based on custom criteria
		/// </summary>
		public override void Get (string criteria)
		{
			Trace.WriteLineIf (global::SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting StDfTbl");
			
			// Captures the shared connection once. The null check below runs on this local copy,
			// after the command has already been created with it.
			SqlConnection connection = dbConn;
			// The statement ends in 'where ', and the caller's criteria are appended below.
			// Criteria must therefore be a complete SQL condition on unaliased StDfTbl columns;
			// unlike GetID and List, there is no 'core' alias here. Because of 'top 1', only the
			// first row SQL Server returns is loaded when several rows match.
			SqlCommand command = new SqlCommand("select top 1 * from [" + TABLENAME + "] where ", connection);
			// Every command in the class takes its timeout from
			// DatabaseContext.DefaultCommandTimeout, so one setting governs them all.
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// Null or empty criteria would leave the statement ending in 'where', so the method
			// throws first. This is the only check in the class that throws EvolutionException
			// rather than EvolutionDatabaseException.
			if (string.IsNullOrEmpty (criteria))
				throw new EvolutionException ("Cannot retrieve StDfTbl record without criteria");
			// Appends the condition verbatim. With Get(int) and key 7, the finished text is
			// 'select top 1 * from [StDfTbl] where idStDfTbl = 7' plus whitespace.
			command.CommandText += criteria;
			
			// Checked before the connection is used, so a context that was never initialised gives
			// an error that names the table instead of a failure inside ADO.NET.
			if (connection == null)
				throw new EvolutionDatabaseException("Record ("+ TABLENAME +") cannot be retrieved: database connection has not been initialised.");
			// Opens the connection only when it is closed and leaves it open afterwards. No method
			// in this class closes the connection.
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			// While a transaction is pending on the connection, ADO.NET refuses to run a command
			// that does not carry it. Enlisting also lets this read see rows written earlier in
			// the same uncommitted transaction.
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			// SingleRow tells the provider that only one row is wanted, matching the 'top 1' in
			// the statement.
			SqlDataReader reader = command.ExecuteReader(System.Data.CommandBehavior.SingleRow);
			
			// HasRows is tested before Read. With no match, the reader is closed first, so the
			// connection is free for the next command, and then the lookup fails. The fields keep
			// whatever they held before, because readFields never runs.
			if (!reader.HasRows)
                {
                    reader.Close();
				// Passes the trimmed criteria with the message. For Get(7), that is 'idStDfTbl =
				// 7' without the newline and tabs that Get(int) placed around it.
				throw new EvolutionDatabaseException (@"StDfTbl record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// Read moves to the single row, and readFields copies its columns into this
				// instance.
				reader.Read();
				readFields(reader);
			}
			finally
			{
				// The finally block closes the reader even if readFields throws. An open reader
				// blocks every other command on the same connection unless multiple active result
				// sets are enabled.
				reader.Close();
			}
		}

		/// <summary>
		/// DebuggerStepThrough makes the debugger step over this method rather than into it. This
		/// overload treats criteria as the where clause, with no join and no sort.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID (string criteria)
		{
			// Passes string.Empty rather than null for joins and order, because the full overload
			// reads their Length and would throw NullReferenceException on null. The same applies
			// to criteria itself.
			return GetID (string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Returns the key of the first matching row, or -1 when nothing matches, without loading
		/// an instance.
		/// </summary>
		[DebuggerStepThrough]
		public static int GetID (string joins, string filters, string order)
		{
			Trace.WriteLineIf (global::SyreTra.Defaults.TraceSwitch.TraceVerbose, "Getting ID from StDfTbl");

			SqlConnection connection = dbConn;
			// Assembles the statement from three caller-supplied fragments. For joins '', filters
			// 'bUseUOM = 1' and order 'idStDfTbl desc', the text is 'select top 1 idStDfTbl from
			// [StDfTbl] core  where bUseUOM = 1 order by idStDfTbl desc'. Empty filters or order
			// drop their keyword, so GetID("") returns the first row the server produces. The
			// alias core lets filters and order qualify columns as core.x when joins adds other
			// tables.
			SqlCommand command = new SqlCommand (@"select top 1 idStDfTbl from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? @" where " + filters :string.Empty) + (order.Length > 0 ? @" order by " + order : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

			object idStDfTbl = null;
		
			// Same open-if-closed rule as Get, so the connection stays open after the lookup.
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			// Enlisting means an ID lookup inside a transaction sees that transaction's own
			// uncommitted inserts.
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			
			// ExecuteScalar returns the first column of the first row, or null when the query
			// returns no rows.
			idStDfTbl = command.ExecuteScalar();
		
			if (idStDfTbl == null)
			{
				// -1 marks not found. It stays distinct from 0, the key every new instance starts
				// with.
				return -1;
			}
			else
			{
				// The unboxing cast succeeds only when the key arrives as a boxed int, which is
				// what a SQL int column produces.
				return (int)idStDfTbl;
			}
		}
		
		/// <summary>
		/// Convenience overload with no sort order.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// string.Empty keeps the order clause out of the statement. Passing null would instead
			// fail on order.Length.
			return List(joins, filters, string.Empty);
		}
		
		/// <summary>
		/// Returns every matching row as a DataTable without loading instances. A caller that needs
		/// a typed record can take idStDfTbl from a row and pass it to GetRecord.
		/// </summary>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf (global::SyreTra.Defaults.TraceSwitch.TraceVerbose, "Listing StDfTbl");
			
			SqlConnection connection = dbConn;
			// Built the same way as in GetID, but with select *, so the result holds every StDfTbl
			// column plus the columns of any joined tables. With joins and filters both '', the
			// text is just 'select * from [StDfTbl] core ' and every row is returned.
			SqlCommand command = new SqlCommand("select * from [" + TABLENAME + "] core " + joins + (filters.Length > 0 ? @" where " + filters :string.Empty) + (order.Length > 0 ? @" order by " + order : string.Empty), connection);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// The adapter runs the select command and copies the rows into dt in one step.
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dt = new DataTable();
			
			adapter.SelectCommand = command;
			// Enlisted like the other commands. While a transaction is pending on the connection,
			// the command must carry it or the provider refuses to run it.
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;

			// This method neither checks the connection for null nor opens it. SqlDataAdapter.Fill
			// opens a closed connection itself, closes it again when done, and leaves an already
			// open one open.
			adapter.Fill(dt);
			return dt;
		}

		/// <summary>Insert a new StDfTbl record and get a value for the primary key back.</summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			// Writes this instance as a new row and stores the key SQL Server assigns. Column
			// names come from writableFields and values from fields, and the statement and its
			// parameters are built completely before the connection is touched.
			Trace.WriteLineIf (global::SyreTra.Defaults.TraceSwitch.TraceVerbose, "Inserting into StDfTbl");
			
			// The command starts with empty text, and the StringBuilder collects the whole
			// statement before it is assigned.
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand(@"", connection);
			StringBuilder insertText = new StringBuilder();

			// Build a parameterized query
			insertText.Append(@"insert into [" + TABLENAME + @"] (
");
			
			// firstPass puts a space before the first name and a comma before every later one.
			// This gives one column per line with no trailing comma.
			bool firstPass = true;
			// First pass over writableFields produces the column list.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstPass)
					insertText.Append(@"	 ");
				else
					insertText.Append(@"	,");
				insertText.Append(fieldName + @"
");
				
				firstPass = false;
			}
			// Closes the column list and opens the values list, which must have exactly as many
			// entries.
			insertText.Append(@")
values (
");
			firstPass = true;
			// Second pass over the same collection in the same order, so the n-th placeholder
			// lines up with the n-th column. For two fields, AutoInvNum and InvPref, the statement
			// reads 'insert into [StDfTbl] ( AutoInvNum ,InvPref ) values ( @AutoInvNum ,@InvPref
			// ) select scope_identity()'.
			foreach (string fieldName in writableFields.FieldNames)
			{
				if (firstPass)
					insertText.Append(@"	 ");
				else
					insertText.Append(@"	,");
				// Each placeholder is the column name prefixed with @, the same name used when the
				// parameters are added below.
				insertText.Append(@"@" + fieldName + @"
");
				
				firstPass = false;
			}
			// scope_identity() returns the identity value created by this insert in the current
			// scope, so inserts made by triggers on other tables do not change it. It comes back
			// as a numeric value, which is why the result goes through Convert.ToInt32 rather than
			// a cast.
			insertText.Append(@")
select scope_identity() ");
			
			// The text is final at this point; only parameters are added after it.
			command.CommandText = insertText.ToString();

			// Add the parameters
			foreach(string fieldName in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate goes to the database as NULL. Every other
				// value is sent as it is, and AddWithValue infers the SQL type from the CLR type:
				// a bool goes as bit, an int as int and a string as nvarchar.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == global::SyreTra.Defaults.NullDate)
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// The connection is checked only now. With a null connection, the building work has
			// been done but nothing reaches the database.
			if (connection == null)
				throw new EvolutionDatabaseException("Record ("+ TABLENAME +") cannot be inserted: database connection has not been initialised.");
			// Opens the shared connection if needed and leaves it open, as the other methods do.
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			// Enlists in the ambient transaction. If that transaction is later rolled back, the
			// row disappears, but the key already copied into the instance stays set.
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			// The next step executes the command, converts the returned identity to int and stores
			// it under IDSTDFTBL through rawFields rather than through the idStDfTbl property.
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// retrieve the PK value assigned and copy it back
			rawFields[IDSTDFTBL] = Convert.ToInt32(command.ExecuteScalar());
		}
		
		/// <summary>Update an existing StDfTbl record.</summary>
		[DebuggerStepThrough]
		public void Update()
		{
			// Writes only the names listed in modifiedFields to the row whose idStDfTbl matches
			// this instance, and throws when no row matched.
			Trace.WriteLineIf (global::SyreTra.Defaults.TraceSwitch.TraceVerbose, "Updating StDfTbl");
			
			// When nothing is modified, no statement is built, no connection is checked and
			// nothing is sent, so the call returns at once.
			if (modifiedFields.Count == 0)
			{
				return;
}
			
			// Reads DatabaseContext.DBConnection directly, where every other method uses dbConn.
			// The transaction attached below is DatabaseContext.DBTransaction in every method.
			SqlConnection connection = DatabaseContext.DBConnection;
			SqlCommand command = new SqlCommand(@"", connection);
			StringBuilder updateText = new StringBuilder();

			// The set list follows, one 'column = @column' entry per modified name.
			updateText.Append(@"update [" + TABLENAME + @"] set
");
			
			// Build a parameterized query
			bool firstPass = true;
			// Only the names in modifiedFields are written. For InvPref and AutoInvNum, the text
			// becomes 'update [StDfTbl] set InvPref = @InvPref ,AutoInvNum = @AutoInvNum where
			// idStDfTbl = @idStDfTbl', in whatever order modifiedFields yields them.
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				if (firstPass)
					updateText.Append(@"	 ");
				else
					updateText.Append(@"	,");
				updateText.Append(fieldName + @" = @" + fieldName + @"
");
				
				firstPass = false;
			}
			// The row is identified by its key alone. No other column is compared, so the update
			// applies whatever the other columns currently hold in the database.
			updateText.Append(@"where ");
updateText.Append(@"idStDfTbl = @idStDfTbl
");
			
			command.CommandText = updateText.ToString();

			// Add the parameterized query values
			foreach (string fieldName in modifiedFields.FieldNames)
			{
				// Same NullDate-to-NULL mapping as Insert. The set of parameters matches the set
				// clauses built above name for name.
				if (fields[fieldName] is DateTime && (DateTime)fields[fieldName] == global::SyreTra.Defaults.NullDate)
					command.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
				else
					command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}
// The key value is read from fields[IDSTDFTBL], while the idStDfTbl property reads readOnlyFields.
// The where clause uses whatever fields holds for that name.
command.Parameters.AddWithValue("@idStDfTbl", fields[IDSTDFTBL]);
			
			// Enlisted so that the update commits or rolls back together with the rest of the
			// ambient transaction.
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Here the null check comes after the command is fully prepared, just before the
			// connection is opened.
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();

			// When Defaults.OutputSqlToStream is set, the prepared command goes to
			// Defaults.AddCommandToStream instead of being executed. The row-count check below
			// then does not run, and no exception is raised for a missing row.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
				if (command.ExecuteNonQuery() == 0)
				{
					// Zero affected rows means no row had this key, for example when another
					// session deleted it between Get and Update. The exception keeps the caller
					// from assuming the write happened.
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>Delete a single StDfTbl record based on the current instance.</summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			// Deletes the row this instance points at. It adds one condition for each name in
			// readOnlyFields and takes the values from fields.
			Trace.WriteLineIf (global::SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from StDfTbl");

			// Uses dbConn, like Get and Insert.
			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand(@"", connection);
			StringBuilder deleteText = new StringBuilder();
			
			// Build a parameterized query on the key fields
			deleteText.Append(@"delete from [" + TABLENAME + @"] where ");
			
			// Conditions are joined with 'and', one per name in readOnlyFields. With only
			// idStDfTbl there, the text is 'delete from [StDfTbl] where idStDfTbl = @idStDfTbl'.
			bool firstPass = true;
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				if (!firstPass)
					deleteText.Append(@"
	 and ");
				// Each condition compares the column with a parameter of the same name prefixed
				// with @.
				deleteText.Append(fieldName + @" = @" + fieldName + @"
");
				
				firstPass = false;
			}
			
			// The statement is complete once every key name has been appended.
			command.CommandText = deleteText.ToString();

			// Add the parameters
			foreach (string fieldName in readOnlyFields.FieldNames)
			{
				// Parameter names come from readOnlyFields, but the values come from fields. No
				// NullDate conversion is applied here, unlike Insert and Update.
				command.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

			// Checked after the statement is built and before the connection is opened.
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			// Enlisted, so a rollback of the ambient transaction restores the deleted row.
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// Same streaming switch as Update. With OutputSqlToStream on, the delete is recorded
			// rather than run, and the missing-row check is skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream (command);
			else
				if (command.ExecuteNonQuery() == 0)
				{
					// Zero affected rows means the row was already gone, so deleting the same row
					// a second time throws.
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>Delete StDfTbl records based on the PK.
		/// idStDfTbl = idStDfTbl.</summary>
		[DebuggerStepThrough]
		public static void Delete(int idStDfTbl)
		{
			// Static form that deletes by key without an instance, for example with a key returned
			// by GetID or read from a List row. Apart from taking the key as an argument, it
			// behaves like the instance Delete.
			Trace.WriteLineIf (global::SyreTra.Defaults.TraceSwitch.TraceVerbose, "Deleting from StDfTbl");

			SqlConnection connection = dbConn;
			SqlCommand command = new SqlCommand(@"", connection);

			// A fixed statement with one parameter. Unlike GetRecord, there is no check for 0, so
			// Delete(0) reaches the database and throws the no-records exception unless a row with
			// key 0 exists.
			command.CommandText = @"delete from [" + TABLENAME + @"] 
				where idStDfTbl = @idStDfTbl ";
			// AddWithValue on an int sends the key as a SQL int parameter.
			command.Parameters.AddWithValue("@idStDfTbl", idStDfTbl);
			
			// Null check, open-if-closed and transaction enlistment follow the same order as in
			// the instance Delete.
			if (connection == null)
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			if (connection.State == ConnectionState.Closed)
				connection.Open();
			if (DatabaseContext.DBTransaction != null)
				command.Transaction = DatabaseContext.DBTransaction;
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			
			// With OutputSqlToStream set, the statement is only recorded and the row-count check
			// is skipped.
			if (Defaults.OutputSqlToStream)
				Defaults.AddCommandToStream(command);
			else
				if (command.ExecuteNonQuery() == 0)
				{
					// Thrown when no row had the given key, including a key that was already
					// deleted.
					throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
				}
		}

		/// <summary>
		/// Gets or sets the <c>idStDfTbl</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int idStDfTbl
		{
			// The only property backed by readOnlyFields rather than fields. Update and the
			// instance Delete read their key values from fields, and Insert stores the new key
			// through rawFields.
			get { return (int)readOnlyFields[IDSTDFTBL]; }
			set { readOnlyFields[IDSTDFTBL] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoInvNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool AutoInvNum
		{
			// Flag properties unbox the stored object directly as bool. The cast succeeds only
			// when the stored object is a boxed bool.
			get { return (bool)fields[AUTOINVNUM]; }
			// The setter stores any bool as given; no other flag is touched.
			set { fields[AUTOINVNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>InvPref</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string InvPref
		{
			get { return (string)fields[INVPREF]; }
			// Text setters check the length before storing anything. A value one character over
			// the limit, 26 here, throws and leaves the stored value unchanged; exactly 25
			// characters is accepted.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvPref' in table 'StDfTbl' accepts a maximum character length of 25.");

				// Reached only when the length check did not throw. .NET string length counts
				// UTF-16 units, the same unit nvarchar lengths are measured in, so the limit lines
				// up with the column.
				fields[INVPREF] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>InvNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (15)</c>.</value>
		public string InvNum
		{
			// Document numbers like this one are text limited to 15 characters. A 16-character
			// value throws, and digits are stored exactly as the caller gives them, leading zeros
			// included.
			get { return (string)fields[INVNUM]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 15)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvNum' in table 'StDfTbl' accepts a maximum character length of 15.");

				fields[INVNUM] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>InvTrCodeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int InvTrCodeID
		{
			// Integer properties unbox the stored object as int. The cast succeeds only when the
			// stored object is a boxed int.
			get { return (int)fields[INVTRCODEID]; }
			// No range check: zero, negative and any other int values are stored as given.
			set { fields[INVTRCODEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoRtsNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool AutoRtsNum
		{
			get { return (bool)fields[AUTORTSNUM]; }
			set { fields[AUTORTSNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>RtsPref</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string RtsPref
		{
			get { return (string)fields[RTSPREF]; }
			// Same 25-character rule as InvPref; a 25-character value is the longest one stored.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'RtsPref' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[RTSPREF] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>RtsNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (15)</c>.</value>
		public string RtsNum
		{
			get { return (string)fields[RTSNUM]; }
			// Limited to 15 characters, like the other document number columns.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 15)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'RtsNum' in table 'StDfTbl' accepts a maximum character length of 15.");

				fields[RTSNUM] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>RtsTrCodeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int RtsTrCodeID
		{
			get { return (int)fields[RTSTRCODEID]; }
			set { fields[RTSTRCODEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoCrnNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool AutoCrnNum
		{
			get { return (bool)fields[AUTOCRNNUM]; }
			set { fields[AUTOCRNNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>CrnPref</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string CrnPref
		{
			get { return (string)fields[CRNPREF]; }
			// The credit note prefix follows the same 25-character limit.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'CrnPref' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[CRNPREF] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>CrnNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (15)</c>.</value>
		public string CrnNum
		{
			get { return (string)fields[CRNNUM]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 15)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'CrnNum' in table 'StDfTbl' accepts a maximum character length of 15.");

				fields[CRNNUM] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>CrnTrCodeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int CrnTrCodeID
		{
			get { return (int)fields[CRNTRCODEID]; }
			set { fields[CRNTRCODEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoGrvNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool AutoGrvNum
		{
			get { return (bool)fields[AUTOGRVNUM]; }
			set { fields[AUTOGRVNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>GrvPref</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string GrvPref
		{
			get { return (string)fields[GRVPREF]; }
			// The GRV prefix also allows at most 25 characters.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'GrvPref' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[GRVPREF] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>GrvNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (15)</c>.</value>
		public string GrvNum
		{
			get { return (string)fields[GRVNUM]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 15)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'GrvNum' in table 'StDfTbl' accepts a maximum character length of 15.");

				fields[GRVNUM] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>bInvGrvSplit</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bInvGrvSplit
		{
			get { return (bool)fields[BINVGRVSPLIT]; }
			set { fields[BINVGRVSPLIT] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>SInvTrCodeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int SInvTrCodeID
		{
			get { return (int)fields[SINVTRCODEID]; }
			set { fields[SINVTRCODEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>GrvTrCodeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int GrvTrCodeID
		{
			get { return (int)fields[GRVTRCODEID]; }
			set { fields[GRVTRCODEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>SInvGLVarAccID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int SInvGLVarAccID
		{
			get { return (int)fields[SINVGLVARACCID]; }
			set { fields[SINVGLVARACCID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AdjTrCodeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int AdjTrCodeID
		{
			get { return (int)fields[ADJTRCODEID]; }
			set { fields[ADJTRCODEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>Neg_Qty</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (1)</c>.</value>
		public string Neg_Qty
		{
			get { return (string)fields[NEG_QTY]; }
			// One-character column: '' and any single character are accepted, while a
			// two-character value such as 'AB' throws before anything is stored.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 1)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'Neg_Qty' in table 'StDfTbl' accepts a maximum character length of 1.");

				fields[NEG_QTY] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>Decimals</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public short Decimals
		{
			get { return (short)fields[DECIMALS]; }
			set { fields[DECIMALS] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>QuantDec</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public short QuantDec
		{
			get { return (short)fields[QUANTDEC]; }
			set { fields[QUANTDEC] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>GRVNumOpt</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (1)</c>.</value>
		public string GRVNumOpt
		{
			get { return (string)fields[GRVNUMOPT]; }
			// Same one-character limit as Neg_Qty.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 1)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'GRVNumOpt' in table 'StDfTbl' accepts a maximum character length of 1.");

				fields[GRVNUMOPT] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>ShowInactive</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (1)</c>.</value>
		public string ShowInactive
		{
			get { return (string)fields[SHOWINACTIVE]; }
			// One character at most; the setter does not check which character it is.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 1)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'ShowInactive' in table 'StDfTbl' accepts a maximum character length of 1.");

				fields[SHOWINACTIVE] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>InvAutoDisc</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (1)</c>.</value>
		public string InvAutoDisc
		{
			get { return (string)fields[INVAUTODISC]; }
			// The four AutoDisc setters share this one-character rule.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 1)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvAutoDisc' in table 'StDfTbl' accepts a maximum character length of 1.");

				fields[INVAUTODISC] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>CrnAutoDisc</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (1)</c>.</value>
		public string CrnAutoDisc
		{
			get { return (string)fields[CRNAUTODISC]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 1)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'CrnAutoDisc' in table 'StDfTbl' accepts a maximum character length of 1.");

				fields[CRNAUTODISC] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>GrvAutoDisc</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (1)</c>.</value>
		public string GrvAutoDisc
		{
			get { return (string)fields[GRVAUTODISC]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 1)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'GrvAutoDisc' in table 'StDfTbl' accepts a maximum character length of 1.");

				fields[GRVAUTODISC] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>RtsAutoDisc</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (1)</c>.</value>
		public string RtsAutoDisc
		{
			get { return (string)fields[RTSAUTODISC]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 1)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'RtsAutoDisc' in table 'StDfTbl' accepts a maximum character length of 1.");

				fields[RTSAUTODISC] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>SerialPerLine</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public short SerialPerLine
		{
			get { return (short)fields[SERIALPERLINE]; }
			set { fields[SERIALPERLINE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>GrvSplitTaxTypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int GrvSplitTaxTypeID
		{
			get { return (int)fields[GRVSPLITTAXTYPEID]; }
			set { fields[GRVSPLITTAXTYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>RTSNumOpt</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (1)</c>.</value>
		public string RTSNumOpt
		{
			get { return (string)fields[RTSNUMOPT]; }
			// One-character option column with the same rule as GRVNumOpt.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 1)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'RTSNumOpt' in table 'StDfTbl' accepts a maximum character length of 1.");

				fields[RTSNUMOPT] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoCode</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool AutoCode
		{
			get { return (bool)fields[AUTOCODE]; }
			set { fields[AUTOCODE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoCodeLength</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int AutoCodeLength
		{
			get { return (int)fields[AUTOCODELENGTH]; }
			// No range check: a negative or zero length is stored as given, and only the database
			// can reject it.
			set { fields[AUTOCODELENGTH] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoCodeAlphaLength</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int AutoCodeAlphaLength
		{
			get { return (int)fields[AUTOCODEALPHALENGTH]; }
			set { fields[AUTOCODEALPHALENGTH] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>FilterStartLength</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int FilterStartLength
		{
			get { return (int)fields[FILTERSTARTLENGTH]; }
			set { fields[FILTERSTARTLENGTH] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>DefaultAdjDesc</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool DefaultAdjDesc
		{
			get { return (bool)fields[DEFAULTADJDESC]; }
			set { fields[DEFAULTADJDESC] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>InvCountAuto</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool InvCountAuto
		{
			get { return (bool)fields[INVCOUNTAUTO]; }
			set { fields[INVCOUNTAUTO] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>InvCountPrefix</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string InvCountPrefix
		{
			get { return (string)fields[INVCOUNTPREFIX]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvCountPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[INVCOUNTPREFIX] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>InvCountNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (15)</c>.</value>
		public string InvCountNum
		{
			get { return (string)fields[INVCOUNTNUM]; }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 15)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvCountNum' in table 'StDfTbl' accepts a maximum character length of 15.");

				fields[INVCOUNTNUM] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>InvPad</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int InvPad
		{
			get { return (int)fields[INVPAD]; }
			// Pad lengths accept any int; nothing here keeps them within the length of the number
			// columns.
			set { fields[INVPAD] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>RTSPad</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int RTSPad
		{
			get { return (int)fields[RTSPAD]; }
			set { fields[RTSPAD] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>CRNPad</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int CRNPad
		{
			get { return (int)fields[CRNPAD]; }
			set { fields[CRNPAD] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>GRVPad</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int GRVPad
		{
			get { return (int)fields[GRVPAD]; }
			set { fields[GRVPAD] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoCodeNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int AutoCodeNum
		{
			get { return (int)fields[AUTOCODENUM]; }
			set { fields[AUTOCODENUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoCodePref</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (3)</c>.</value>
		public string AutoCodePref
		{
			get { return (string)fields[AUTOCODEPREF]; }
			// A 3-character limit, the shortest in the class: 'ABC' is stored, 'ABCD' throws.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 3)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'AutoCodePref' in table 'StDfTbl' accepts a maximum character length of 3.");

				fields[AUTOCODEPREF] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>InvCountPad</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int InvCountPad
		{
			get { return (int)fields[INVCOUNTPAD]; }
			set { fields[INVCOUNTPAD] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoQuoteNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool AutoQuoteNum
		{
			get { return (bool)fields[AUTOQUOTENUM]; }
			set { fields[AUTOQUOTENUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>QuotePref</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string QuotePref
		{
			get { return (string)fields[QUOTEPREF]; }
			// Quote prefix, 25 characters at most.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'QuotePref' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[QUOTEPREF] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>QuoteNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int QuoteNum
		{
			// Unlike InvNum, RtsNum, CrnNum and GrvNum, which are 15-character strings, the quote
			// number is an int with no range check.
			get { return (int)fields[QUOTENUM]; }
			set { fields[QUOTENUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>QuotePad</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int QuotePad
		{
			get { return (int)fields[QUOTEPAD]; }
			set { fields[QUOTEPAD] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>AutoTemplateNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool AutoTemplateNum
		{
			get { return (bool)fields[AUTOTEMPLATENUM]; }
			set { fields[AUTOTEMPLATENUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>TemplatePref</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string TemplatePref
		{
			get { return (string)fields[TEMPLATEPREF]; }
			// Template prefix, 25 characters at most.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'TemplatePref' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[TEMPLATEPREF] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>TemplateNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int TemplateNum
		{
			// Held as an int, like QuoteNum, with no range check.
			get { return (int)fields[TEMPLATENUM]; }
			set { fields[TEMPLATENUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>TemplatePad</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int TemplatePad
		{
			get { return (int)fields[TEMPLATEPAD]; }
			set { fields[TEMPLATEPAD] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iINVTaxTypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iINVTaxTypeID
		{
			get { return (int)fields[IINVTAXTYPEID]; }
			set { fields[IINVTAXTYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iCRNTaxTypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iCRNTaxTypeID
		{
			get { return (int)fields[ICRNTAXTYPEID]; }
			set { fields[ICRNTAXTYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iGRVTaxTypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iGRVTaxTypeID
		{
			get { return (int)fields[IGRVTAXTYPEID]; }
			set { fields[IGRVTAXTYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iRTSTaxTypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iRTSTaxTypeID
		{
			get { return (int)fields[IRTSTAXTYPEID]; }
			set { fields[IRTSTAXTYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iPaymentTrCodesID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iPaymentTrCodesID
		{
			get { return (int)fields[IPAYMENTTRCODESID]; }
			set { fields[IPAYMENTTRCODESID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iSerialFilterStLength</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iSerialFilterStLength
		{
			get { return (int)fields[ISERIALFILTERSTLENGTH]; }
			set { fields[ISERIALFILTERSTLENGTH] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bSerialFilterStart</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bSerialFilterStart
		{
			get { return (bool)fields[BSERIALFILTERSTART]; }
			set { fields[BSERIALFILTERSTART] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bSerialFilterProcessing</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bSerialFilterProcessing
		{
			get { return (bool)fields[BSERIALFILTERPROCESSING]; }
			set { fields[BSERIALFILTERPROCESSING] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bGrvSplitUseExemptTax</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bGrvSplitUseExemptTax
		{
			get { return (bool)fields[BGRVSPLITUSEEXEMPTTAX]; }
			set { fields[BGRVSPLITUSEEXEMPTTAX] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvSeg1TypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvSeg1TypeID
		{
			// Each segment type property reads and writes only its own column. Setting one does
			// not change the others or bUseInvSeg.
			get { return (int)fields[IINVSEG1TYPEID]; }
			set { fields[IINVSEG1TYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvSeg2TypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvSeg2TypeID
		{
			get { return (int)fields[IINVSEG2TYPEID]; }
			set { fields[IINVSEG2TYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvSeg3TypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvSeg3TypeID
		{
			get { return (int)fields[IINVSEG3TYPEID]; }
			set { fields[IINVSEG3TYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvSeg4TypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvSeg4TypeID
		{
			get { return (int)fields[IINVSEG4TYPEID]; }
			set { fields[IINVSEG4TYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvSeg5TypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvSeg5TypeID
		{
			get { return (int)fields[IINVSEG5TYPEID]; }
			set { fields[IINVSEG5TYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvSeg6TypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvSeg6TypeID
		{
			get { return (int)fields[IINVSEG6TYPEID]; }
			set { fields[IINVSEG6TYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvSeg7TypeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvSeg7TypeID
		{
			get { return (int)fields[IINVSEG7TYPEID]; }
			set { fields[IINVSEG7TYPEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUseInvSeg</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUseInvSeg
		{
			get { return (bool)fields[BUSEINVSEG]; }
			set { fields[BUSEINVSEG] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bPostRepPerLine</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bPostRepPerLine
		{
			get { return (bool)fields[BPOSTREPPERLINE]; }
			set { fields[BPOSTREPPERLINE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iCostDecimals</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public short iCostDecimals
		{
			get { return (short)fields[ICOSTDECIMALS]; }
			set { fields[ICOSTDECIMALS] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bPostProjectPerLine</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bPostProjectPerLine
		{
			get { return (bool)fields[BPOSTPROJECTPERLINE]; }
			set { fields[BPOSTPROJECTPERLINE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iDefaultLotStatus</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iDefaultLotStatus
		{
			get { return (int)fields[IDEFAULTLOTSTATUS]; }
			set { fields[IDEFAULTLOTSTATUS] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUseUpperItemCode</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUseUpperItemCode
		{
			get { return (bool)fields[BUSEUPPERITEMCODE]; }
			set { fields[BUSEUPPERITEMCODE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iPriceListNameID1</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iPriceListNameID1
		{
			get { return (int)fields[IPRICELISTNAMEID1]; }
			set { fields[IPRICELISTNAMEID1] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iPriceListNameID2</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iPriceListNameID2
		{
			get { return (int)fields[IPRICELISTNAMEID2]; }
			set { fields[IPRICELISTNAMEID2] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iPriceListNameID3</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iPriceListNameID3
		{
			get { return (int)fields[IPRICELISTNAMEID3]; }
			set { fields[IPRICELISTNAMEID3] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bNegQtyWarn</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bNegQtyWarn
		{
			get { return (bool)fields[BNEGQTYWARN]; }
			set { fields[BNEGQTYWARN] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bIsPerpetual</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bIsPerpetual
		{
			get { return (bool)fields[BISPERPETUAL]; }
			set { fields[BISPERPETUAL] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bIsInclusive</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bIsInclusive
		{
			get { return (bool)fields[BISINCLUSIVE]; }
			set { fields[BISINCLUSIVE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iCostingMethod</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iCostingMethod
		{
			get { return (int)fields[ICOSTINGMETHOD]; }
			set { fields[ICOSTINGMETHOD] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iDefStockCostVarianceAccID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iDefStockCostVarianceAccID
		{
			get { return (int)fields[IDEFSTOCKCOSTVARIANCEACCID]; }
			set { fields[IDEFSTOCKCOSTVARIANCEACCID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bCostPerWarehouse</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bCostPerWarehouse
		{
			get { return (bool)fields[BCOSTPERWAREHOUSE]; }
			set { fields[BCOSTPERWAREHOUSE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bInvJrBatchAutoNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bInvJrBatchAutoNum
		{
			get { return (bool)fields[BINVJRBATCHAUTONUM]; }
			set { fields[BINVJRBATCHAUTONUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>cInvJrBatchPrefix</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string cInvJrBatchPrefix
		{
			get { return (string)fields[CINVJRBATCHPREFIX]; }
			// Batch prefix, 25 characters at most, with the same check-then-store order as the
			// document prefixes.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvJrBatchPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[CINVJRBATCHPREFIX] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvJrBatchPadLength</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvJrBatchPadLength
		{
			get { return (int)fields[IINVJRBATCHPADLENGTH]; }
			set { fields[IINVJRBATCHPADLENGTH] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bInvJrRefAutoNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bInvJrRefAutoNum
		{
			get { return (bool)fields[BINVJRREFAUTONUM]; }
			set { fields[BINVJRREFAUTONUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>cInvJrRefPrefix</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string cInvJrRefPrefix
		{
			get { return (string)fields[CINVJRREFPREFIX]; }
			// Reference prefix, 25 characters at most.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvJrRefPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[CINVJRREFPREFIX] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvJrRefPadLength</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvJrRefPadLength
		{
			get { return (int)fields[IINVJRREFPADLENGTH]; }
			set { fields[IINVJRREFPADLENGTH] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvJrTrCodeID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvJrTrCodeID
		{
			get { return (int)fields[IINVJRTRCODEID]; }
			set { fields[IINVJRTRCODEID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bForceProject</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bForceProject
		{
			get { return (bool)fields[BFORCEPROJECT]; }
			set { fields[BFORCEPROJECT] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bForceRep</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bForceRep
		{
			get { return (bool)fields[BFORCEREP]; }
			set { fields[BFORCEREP] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bArchiveQuotes</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bArchiveQuotes
		{
			get { return (bool)fields[BARCHIVEQUOTES]; }
			set { fields[BARCHIVEQUOTES] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bSerialProcessActLookup</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bSerialProcessActLookup
		{
			get { return (bool)fields[BSERIALPROCESSACTLOOKUP]; }
			set { fields[BSERIALPROCESSACTLOOKUP] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bInvLinePostDocDesc</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bInvLinePostDocDesc
		{
			get { return (bool)fields[BINVLINEPOSTDOCDESC]; }
			set { fields[BINVLINEPOSTDOCDESC] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bFinLinePostDocDesc</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bFinLinePostDocDesc
		{
			get { return (bool)fields[BFINLINEPOSTDOCDESC]; }
			set { fields[BFINLINEPOSTDOCDESC] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bForceExtOrderNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bForceExtOrderNum
		{
			get { return (bool)fields[BFORCEEXTORDERNUM]; }
			set { fields[BFORCEEXTORDERNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bForceSupplierInvNumber</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bForceSupplierInvNumber
		{
			get { return (bool)fields[BFORCESUPPLIERINVNUMBER]; }
			set { fields[BFORCESUPPLIERINVNUMBER] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueInvNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueInvNum
		{
			get { return (bool)fields[BUNIQUEINVNUM]; }
			set { fields[BUNIQUEINVNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueRtsNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueRtsNum
		{
			get { return (bool)fields[BUNIQUERTSNUM]; }
			set { fields[BUNIQUERTSNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueCrnNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueCrnNum
		{
			get { return (bool)fields[BUNIQUECRNNUM]; }
			set { fields[BUNIQUECRNNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueGrvNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueGrvNum
		{
			get { return (bool)fields[BUNIQUEGRVNUM]; }
			set { fields[BUNIQUEGRVNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueQuoteNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueQuoteNum
		{
			get { return (bool)fields[BUNIQUEQUOTENUM]; }
			set { fields[BUNIQUEQUOTENUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueTemplateNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueTemplateNum
		{
			get { return (bool)fields[BUNIQUETEMPLATENUM]; }
			set { fields[BUNIQUETEMPLATENUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueInvCountNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueInvCountNum
		{
			get { return (bool)fields[BUNIQUEINVCOUNTNUM]; }
			set { fields[BUNIQUEINVCOUNTNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueExtOrderNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueExtOrderNum
		{
			get { return (bool)fields[BUNIQUEEXTORDERNUM]; }
			set { fields[BUNIQUEEXTORDERNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueSupplierInvNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueSupplierInvNum
		{
			get { return (bool)fields[BUNIQUESUPPLIERINVNUM]; }
			set { fields[BUNIQUESUPPLIERINVNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>cCostPriceEncodingKey</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (11)</c>.</value>
		public string cCostPriceEncodingKey
		{
			get { return (string)fields[CCOSTPRICEENCODINGKEY]; }
			// Limited to 11 characters. The setter checks only the length and does not inspect the
			// content.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 11)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCostPriceEncodingKey' in table 'StDfTbl' accepts a maximum character length of 11.");

				fields[CCOSTPRICEENCODINGKEY] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>fDefaultGPPercent</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public double fDefaultGPPercent
		{
			get { return (double)fields[FDEFAULTGPPERCENT]; }
			set { fields[FDEFAULTGPPERCENT] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bAllowPOSTender</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bAllowPOSTender
		{
			get { return (bool)fields[BALLOWPOSTENDER]; }
			set { fields[BALLOWPOSTENDER] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bAllowNegStockDef</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bAllowNegStockDef
		{
			get { return (bool)fields[BALLOWNEGSTOCKDEF]; }
			set { fields[BALLOWNEGSTOCKDEF] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bCalculateTaxPerLine</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bCalculateTaxPerLine
		{
			get { return (bool)fields[BCALCULATETAXPERLINE]; }
			set { fields[BCALCULATETAXPERLINE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvCountAgentID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvCountAgentID
		{
			get { return (int)fields[IINVCOUNTAGENTID]; }
			set { fields[IINVCOUNTAGENTID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvCountPromptOpt</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvCountPromptOpt
		{
			get { return (int)fields[IINVCOUNTPROMPTOPT]; }
			set { fields[IINVCOUNTPROMPTOPT] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>dInvCountLastPrompt</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public DateTime dInvCountLastPrompt
		{
			// A stored DBNull reads as Defaults.NullDate, so callers never see DBNull from this
			// property. Any other stored object is unboxed as DateTime.
			get { if (fields[DINVCOUNTLASTPROMPT] == DBNull.Value) return global::SyreTra.Defaults.NullDate; else return (System.DateTime)fields[DINVCOUNTLASTPROMPT]; }
			// The setter stores the value as given, including NullDate. Insert and Update then
			// send NullDate as NULL, so it round-trips to NULL in the database and back to
			// NullDate on read.
			set { fields[DINVCOUNTLASTPROMPT] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bInvPrcUpdBatchAutoNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bInvPrcUpdBatchAutoNum
		{
			get { return (bool)fields[BINVPRCUPDBATCHAUTONUM]; }
			set { fields[BINVPRCUPDBATCHAUTONUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>cInvPrcUpdBatchPrefix</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string cInvPrcUpdBatchPrefix
		{
			get { return (string)fields[CINVPRCUPDBATCHPREFIX]; }
			// Price update batch prefix, 25 characters at most.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvPrcUpdBatchPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[CINVPRCUPDBATCHPREFIX] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvPrcUpdBatchPadLength</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvPrcUpdBatchPadLength
		{
			get { return (int)fields[IINVPRCUPDBATCHPADLENGTH]; }
			set { fields[IINVPRCUPDBATCHPADLENGTH] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bAutoLotAlloc</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bAutoLotAlloc
		{
			get { return (bool)fields[BAUTOLOTALLOC]; }
			set { fields[BAUTOLOTALLOC] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iAutoLotAllocType</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iAutoLotAllocType
		{
			get { return (int)fields[IAUTOLOTALLOCTYPE]; }
			set { fields[IAUTOLOTALLOCTYPE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bInvPrcUpdRefAutoNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bInvPrcUpdRefAutoNum
		{
			get { return (bool)fields[BINVPRCUPDREFAUTONUM]; }
			set { fields[BINVPRCUPDREFAUTONUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>cInvPrcUpdRefPrefix</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string cInvPrcUpdRefPrefix
		{
			get { return (string)fields[CINVPRCUPDREFPREFIX]; }
			// Price update reference prefix, 25 characters at most.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cInvPrcUpdRefPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[CINVPRCUPDREFPREFIX] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvPrcUpdRefPadLength</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvPrcUpdRefPadLength
		{
			get { return (int)fields[IINVPRCUPDREFPADLENGTH]; }
			set { fields[IINVPRCUPDREFPADLENGTH] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bPostDeliveryPerLine</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bPostDeliveryPerLine
		{
			get { return (bool)fields[BPOSTDELIVERYPERLINE]; }
			set { fields[BPOSTDELIVERYPERLINE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bAddToDeliveryDate</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bAddToDeliveryDate
		{
			get { return (bool)fields[BADDTODELIVERYDATE]; }
			set { fields[BADDTODELIVERYDATE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iAddToDeliveryType</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iAddToDeliveryType
		{
			get { return (int)fields[IADDTODELIVERYTYPE]; }
			set { fields[IADDTODELIVERYTYPE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iAddDeliveryDays</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iAddDeliveryDays
		{
			get { return (int)fields[IADDDELIVERYDAYS]; }
			set { fields[IADDDELIVERYDAYS] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bForceDeliveryINV</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bForceDeliveryINV
		{
			get { return (bool)fields[BFORCEDELIVERYINV]; }
			set { fields[BFORCEDELIVERYINV] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bForceDeliveryCRN</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bForceDeliveryCRN
		{
			get { return (bool)fields[BFORCEDELIVERYCRN]; }
			set { fields[BFORCEDELIVERYCRN] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bForceDeliveryGRV</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bForceDeliveryGRV
		{
			get { return (bool)fields[BFORCEDELIVERYGRV]; }
			set { fields[BFORCEDELIVERYGRV] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bForceDeliveryRTS</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bForceDeliveryRTS
		{
			get { return (bool)fields[BFORCEDELIVERYRTS]; }
			set { fields[BFORCEDELIVERYRTS] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bPostCostVarianceGLLine</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bPostCostVarianceGLLine
		{
			get { return (bool)fields[BPOSTCOSTVARIANCEGLLINE]; }
			set { fields[BPOSTCOSTVARIANCEGLLINE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUseDimensions</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUseDimensions
		{
			get { return (bool)fields[BUSEDIMENSIONS]; }
			set { fields[BUSEDIMENSIONS] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bSellUsingDimensions</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bSellUsingDimensions
		{
			get { return (bool)fields[BSELLUSINGDIMENSIONS]; }
			set { fields[BSELLUSINGDIMENSIONS] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bBuyUsingDimensions</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bBuyUsingDimensions
		{
			get { return (bool)fields[BBUYUSINGDIMENSIONS]; }
			set { fields[BBUYUSINGDIMENSIONS] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>cDefMeasurement</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>varchar (5)</c>.</value>
		public string cDefMeasurement
		{
			get { return (string)fields[CDEFMEASUREMENT]; }
			// The check counts .NET characters, at most 5, even though the column is varchar
			// rather than nvarchar.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 5)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDefMeasurement' in table 'StDfTbl' accepts a maximum character length of 5.");

				fields[CDEFMEASUREMENT] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>cMeasurementRounding</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (5)</c>.</value>
		public string cMeasurementRounding
		{
			get { return (string)fields[CMEASUREMENTROUNDING]; }
			// nvarchar(5): a 6-character value throws.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 5)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cMeasurementRounding' in table 'StDfTbl' accepts a maximum character length of 5.");

				fields[CMEASUREMENTROUNDING] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>cRoundingOption</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (20)</c>.</value>
		public string cRoundingOption
		{
			get { return (string)fields[CROUNDINGOPTION]; }
			// Limited to 20 characters: a 21-character value throws and nothing is stored.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 20)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cRoundingOption' in table 'StDfTbl' accepts a maximum character length of 20.");

				fields[CROUNDINGOPTION] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>bUseSalesOrders</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUseSalesOrders
		{
			get { return (bool)fields[BUSESALESORDERS]; }
			set { fields[BUSESALESORDERS] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUseUOM</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUseUOM
		{
			get { return (bool)fields[BUSEUOM]; }
			set { fields[BUSEUOM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bInvIssueSplit</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bInvIssueSplit
		{
			get { return (bool)fields[BINVISSUESPLIT]; }
			set { fields[BINVISSUESPLIT] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iInvIssueSplitAccrualAccID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iInvIssueSplitAccrualAccID
		{
			get { return (int)fields[IINVISSUESPLITACCRUALACCID]; }
			set { fields[IINVISSUESPLITACCRUALACCID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bAutoGIVNumber</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bAutoGIVNumber
		{
			get { return (bool)fields[BAUTOGIVNUMBER]; }
			set { fields[BAUTOGIVNUMBER] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueGIVNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueGIVNum
		{
			get { return (bool)fields[BUNIQUEGIVNUM]; }
			set { fields[BUNIQUEGIVNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>cGIVPrefix</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string cGIVPrefix
		{
			get { return (string)fields[CGIVPREFIX]; }
			// GIV prefix, 25 characters at most.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cGIVPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[CGIVPREFIX] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>cGIVNumber</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (15)</c>.</value>
		public string cGIVNumber
		{
			get { return (string)fields[CGIVNUMBER]; }
			// GIV number, 15 characters at most, held as text.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 15)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cGIVNumber' in table 'StDfTbl' accepts a maximum character length of 15.");

				fields[CGIVNUMBER] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>iGIVPad</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iGIVPad
		{
			get { return (int)fields[IGIVPAD]; }
			set { fields[IGIVPAD] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bAutoCGRNumber</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bAutoCGRNumber
		{
			get { return (bool)fields[BAUTOCGRNUMBER]; }
			set { fields[BAUTOCGRNUMBER] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueCGRNum</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueCGRNum
		{
			get { return (bool)fields[BUNIQUECGRNUM]; }
			set { fields[BUNIQUECGRNUM] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>cCGRPrefix</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (25)</c>.</value>
		public string cCGRPrefix
		{
			get { return (string)fields[CCGRPREFIX]; }
			// CGR prefix, 25 characters at most.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 25)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCGRPrefix' in table 'StDfTbl' accepts a maximum character length of 25.");

				fields[CCGRPREFIX] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>cCGRNumber</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (15)</c>.</value>
		public string cCGRNumber
		{
			get { return (string)fields[CCGRNUMBER]; }
			// CGR number, 15 characters at most.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 15)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCGRNumber' in table 'StDfTbl' accepts a maximum character length of 15.");

				fields[CCGRNUMBER] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>iCGRPad</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iCGRPad
		{
			get { return (int)fields[ICGRPAD]; }
			set { fields[ICGRPAD] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bRTSAverageCostVariance</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bRTSAverageCostVariance
		{
			get { return (bool)fields[BRTSAVERAGECOSTVARIANCE]; }
			set { fields[BRTSAVERAGECOSTVARIANCE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bCostPerLot</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bCostPerLot
		{
			get { return (bool)fields[BCOSTPERLOT]; }
			set { fields[BCOSTPERLOT] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>StDfTbl_iBranchID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int StDfTbl_iBranchID
		{
			// The column named through branchIDFieldName. It keeps a setter, while the other
			// StDfTbl_ audit columns are read-only here.
			get { return (int)fields[STDFTBL_IBRANCHID]; }
			set { fields[STDFTBL_IBRANCHID] = value; }
		}
		
		/// <summary>
		/// Gets the <c>StDfTbl_dCreatedDate</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public DateTime StDfTbl_dCreatedDate
		{
			// No setter. A stored DBNull reads as Defaults.NullDate, the same convention as
			// dInvCountLastPrompt.
			get { if (fields[STDFTBL_DCREATEDDATE] == DBNull.Value) return global::SyreTra.Defaults.NullDate; else return (System.DateTime)fields[STDFTBL_DCREATEDDATE]; }
		}
		
		/// <summary>
		/// Gets the <c>StDfTbl_dModifiedDate</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public DateTime StDfTbl_dModifiedDate
		{
			// Read-only date with the same DBNull-to-NullDate mapping as the created date.
			get { if (fields[STDFTBL_DMODIFIEDDATE] == DBNull.Value) return global::SyreTra.Defaults.NullDate; else return (System.DateTime)fields[STDFTBL_DMODIFIEDDATE]; }
		}
		
		/// <summary>
		/// Gets the <c>StDfTbl_iCreatedBranchID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int StDfTbl_iCreatedBranchID
		{
			// Read-only audit integer. It starts at 0 from the constructor and has no setter in
			// this class.
			get { return (int)fields[STDFTBL_ICREATEDBRANCHID]; }
		}
		
		/// <summary>
		/// Gets the <c>StDfTbl_iModifiedBranchID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int StDfTbl_iModifiedBranchID
		{
			get { return (int)fields[STDFTBL_IMODIFIEDBRANCHID]; }
		}
		
		/// <summary>
		/// Gets the <c>StDfTbl_iCreatedAgentID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int StDfTbl_iCreatedAgentID
		{
			// Read-only agent column; its value changes only when fields is written by other code,
			// never through this property.
			get { return (int)fields[STDFTBL_ICREATEDAGENTID]; }
		}
		
		/// <summary>
		/// Gets the <c>StDfTbl_iModifiedAgentID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int StDfTbl_iModifiedAgentID
		{
			get { return (int)fields[STDFTBL_IMODIFIEDAGENTID]; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUseDefServiceGroup</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUseDefServiceGroup
		{
			get { return (bool)fields[BUSEDEFSERVICEGROUP]; }
			set { fields[BUSEDEFSERVICEGROUP] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>iDefServiceGroupID</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iDefServiceGroupID
		{
			get { return (int)fields[IDEFSERVICEGROUPID]; }
			set { fields[IDEFSERVICEGROUPID] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bForceCancellationReason</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bForceCancellationReason
		{
			get { return (bool)fields[BFORCECANCELLATIONREASON]; }
			set { fields[BFORCECANCELLATIONREASON] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bPostCancellationReasonPerLine</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bPostCancellationReasonPerLine
		{
			get { return (bool)fields[BPOSTCANCELLATIONREASONPERLINE]; }
			set { fields[BPOSTCANCELLATIONREASONPERLINE] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bAutoSBSINumber</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bAutoSBSINumber
		{
			get { return (bool)fields[BAUTOSBSINUMBER]; }
			set { fields[BAUTOSBSINUMBER] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>bUniqueSBSINumber</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public bool bUniqueSBSINumber
		{
			get { return (bool)fields[BUNIQUESBSINUMBER]; }
			set { fields[BUNIQUESBSINUMBER] = value; }
		}
		
		/// <summary>
		/// Gets or sets the <c>cSBSIPrefix</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (20)</c>.</value>
		public string cSBSIPrefix
		{
			get { return (string)fields[CSBSIPREFIX]; }
			// This prefix allows 20 characters, five fewer than InvPref and the other 25-character
			// prefixes, so a 21-character value throws.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 20)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSBSIPrefix' in table 'StDfTbl' accepts a maximum character length of 20.");

				fields[CSBSIPREFIX] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>cSBSINumber</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		/// <value>Database field is <c>nvarchar (15)</c>.</value>
		public string cSBSINumber
		{
			get { return (string)fields[CSBSINUMBER]; }
			// SBSI number, 15 characters at most.
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else
					if (value.Length > 15)
						throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSBSINumber' in table 'StDfTbl' accepts a maximum character length of 15.");

				fields[CSBSINUMBER] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the <c>iSBSIPad</c> field in the <c>StDfTbl</c> table.
		/// </summary>
		public int iSBSIPad
		{
			get { return (int)fields[ISBSIPAD]; }
			set { fields[ISBSIPAD] = value; }
		}
		
		/// <summary>
		/// Produces an independent copy. MemberwiseClone copies every field of the object but only
		/// the reference to fieldManager, so without the next line the copy and the original would
		/// share one field store, and a property change on either would show on both.
		/// </summary>
		public override object Clone()
		{
			DBStDfTbl rw = (DBStDfTbl)this.MemberwiseClone();
			// Gives the copy its own FieldCollectionManager, cloned from the original's.
			rw.fieldManager = (FieldCollectionManager)this.fieldManager.Clone();
			// Called on the copy only after its new manager has been assigned.
			rw.mapFieldManager();
			// Returned as object, as the override requires. Callers cast it back to DBStDfTbl.
			return rw;
		}
	}
}
