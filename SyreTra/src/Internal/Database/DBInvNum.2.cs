/*
 * Maps one row of the InvNum table to an object and moves it to and from SQL Server through a
 * shared connection and the optional DatabaseContext transaction. The constructor registers every
 * column with fieldManager under a typed default. The typed properties then read and write those
 * values: string setters enforce column lengths, and date getters turn DBNull into
 * Defaults.NullDate. GetRecord or Get loads a row, Insert writes the writable fields and captures
 * the new identity, Update writes only the modified fields keyed by AutoIndex, and the two Delete
 * methods remove a row. Static GetID and List query the table without creating a record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Data;

namespace SyreTra.Internal.Database
{
	/// <summary>
	/// Each instance holds one InvNum row. The class is not partial and does not declare fields,
	/// rawFields, readOnlyFields, writableFields, modifiedFields, fieldManager, tableName or
	/// branchIDFieldName, so they come from RecordWrapperBase. The column-name constants below are
	/// the keys into those collections, so a property is tied to its SQL column only by the text of
	/// its constant.
	/// </summary>
	internal class DBInvNum : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// Assigned to tableName in the constructor. The SQL strings in Get, GetID, List, Insert,
		/// Update and both Delete methods write [InvNum] out literally, so changing this constant
		/// alone does not change what those queries touch.
		/// </summary>
		public const string TABLENAME = "InvNum";
		/// <summary>
		/// Key of the identity column. Get(long), Update and Delete(long) also write AutoIndex
		/// literally in their SQL, so this constant and those strings must be kept in agreement by
		/// hand.
		/// </summary>
		public const string AUTOINDEX = "AutoIndex";
		public const string DOCTYPE = "DocType";
		public const string DOCVERSION = "DocVersion";
		public const string DOCSTATE = "DocState";
		public const string DOCFLAG = "DocFlag";
		public const string ORIGDOCID = "OrigDocID";
		public const string INVNUMBER = "InvNumber";
		public const string GRVNUMBER = "GrvNumber";
		public const string GRVID = "GrvID";
		public const string ACCOUNTID = "AccountID";
		public const string DESCRIPTION = "Description";
		public const string INVDATE = "InvDate";
		public const string ORDERDATE = "OrderDate";
		public const string DUEDATE = "DueDate";
		public const string DELIVERYDATE = "DeliveryDate";
		public const string TAXINCLUSIVE = "TaxInclusive";
		public const string EMAIL_SENT = "Email_Sent";
		public const string ADDRESS1 = "Address1";
		public const string ADDRESS2 = "Address2";
		public const string ADDRESS3 = "Address3";
		public const string ADDRESS4 = "Address4";
		public const string ADDRESS5 = "Address5";
		public const string ADDRESS6 = "Address6";
		public const string PADDRESS1 = "PAddress1";
		public const string PADDRESS2 = "PAddress2";
		public const string PADDRESS3 = "PAddress3";
		public const string PADDRESS4 = "PAddress4";
		public const string PADDRESS5 = "PAddress5";
		public const string PADDRESS6 = "PAddress6";
		public const string DELMETHODID = "DelMethodID";
		public const string DOCREPID = "DocRepID";
		public const string ORDERNUM = "OrderNum";
		public const string DELIVERYNOTE = "DeliveryNote";
		public const string INVDISC = "InvDisc";
		public const string INVDISCREASONID = "InvDiscReasonID";
		public const string MESSAGE1 = "Message1";
		public const string MESSAGE2 = "Message2";
		public const string MESSAGE3 = "Message3";
		public const string PROJECTID = "ProjectID";
		public const string TILLID = "TillID";
		public const string POSAMNTTENDERED = "POSAmntTendered";
		public const string POSCHANGE = "POSChange";
		public const string GRVSPLITFIXEDCOST = "GrvSplitFixedCost";
		public const string GRVSPLITFIXEDAMNT = "GrvSplitFixedAmnt";
		public const string ORDERSTATUSID = "OrderStatusID";
		public const string ORDERPRIORITYID = "OrderPriorityID";
		public const string EXTORDERNUM = "ExtOrderNum";
		public const string FOREIGNCURRENCYID = "ForeignCurrencyID";
		public const string INVDISCAMNT = "InvDiscAmnt";
		public const string INVDISCAMNTEX = "InvDiscAmntEx";
		public const string INVTOTEXCLDEX = "InvTotExclDEx";
		public const string INVTOTTAXDEX = "InvTotTaxDEx";
		public const string INVTOTINCLDEX = "InvTotInclDEx";
		public const string INVTOTEXCL = "InvTotExcl";
		public const string INVTOTTAX = "InvTotTax";
		public const string INVTOTINCL = "InvTotIncl";
		public const string ORDDISCAMNT = "OrdDiscAmnt";
		public const string ORDDISCAMNTEX = "OrdDiscAmntEx";
		public const string ORDTOTEXCLDEX = "OrdTotExclDEx";
		public const string ORDTOTTAXDEX = "OrdTotTaxDEx";
		public const string ORDTOTINCLDEX = "OrdTotInclDEx";
		public const string ORDTOTEXCL = "OrdTotExcl";
		public const string ORDTOTTAX = "OrdTotTax";
		public const string ORDTOTINCL = "OrdTotIncl";
		public const string BUSEFIXEDPRICES = "bUseFixedPrices";
		public const string IDOCPRINTED = "iDocPrinted";
		public const string IINVNUMAGENTID = "iINVNUMAgentID";
		public const string FEXCHANGERATE = "fExchangeRate";
		public const string FGRVSPLITFIXEDAMNTFOREIGN = "fGrvSplitFixedAmntForeign";
		public const string FINVDISCAMNTFOREIGN = "fInvDiscAmntForeign";
		public const string FINVDISCAMNTEXFOREIGN = "fInvDiscAmntExForeign";
		public const string FINVTOTEXCLDEXFOREIGN = "fInvTotExclDExForeign";
		public const string FINVTOTTAXDEXFOREIGN = "fInvTotTaxDExForeign";
		public const string FINVTOTINCLDEXFOREIGN = "fInvTotInclDExForeign";
		public const string FINVTOTEXCLFOREIGN = "fInvTotExclForeign";
		public const string FINVTOTTAXFOREIGN = "fInvTotTaxForeign";
		public const string FINVTOTINCLFOREIGN = "fInvTotInclForeign";
		public const string FORDDISCAMNTFOREIGN = "fOrdDiscAmntForeign";
		public const string FORDDISCAMNTEXFOREIGN = "fOrdDiscAmntExForeign";
		public const string FORDTOTEXCLDEXFOREIGN = "fOrdTotExclDExForeign";
		public const string FORDTOTTAXDEXFOREIGN = "fOrdTotTaxDExForeign";
		public const string FORDTOTINCLDEXFOREIGN = "fOrdTotInclDExForeign";
		public const string FORDTOTEXCLFOREIGN = "fOrdTotExclForeign";
		public const string FORDTOTTAXFOREIGN = "fOrdTotTaxForeign";
		public const string FORDTOTINCLFOREIGN = "fOrdTotInclForeign";
		public const string CTAXNUMBER = "cTaxNumber";
		public const string CACCOUNTNAME = "cAccountName";
		public const string IPROSPECTID = "iProspectID";
		public const string IOPPORTUNITYID = "iOpportunityID";
		public const string INVTOTROUNDING = "InvTotRounding";
		public const string ORDTOTROUNDING = "OrdTotRounding";
		public const string FINVTOTFOREIGNROUNDING = "fInvTotForeignRounding";
		public const string FORDTOTFOREIGNROUNDING = "fOrdTotForeignRounding";
		public const string BINVROUNDING = "bInvRounding";
		public const string IINVSETTLEMENTTERMSID = "iInvSettlementTermsID";
		public const string CSETTLEMENTTERMINVMSG = "cSettlementTermInvMsg";
		public const string IORDERCANCELREASONID = "iOrderCancelReasonID";
		public const string ILINKEDDOCID = "iLinkedDocID";
		public const string BLINKEDTEMPLATE = "bLinkedTemplate";
		public const string INVTOTINCLEXROUNDING = "InvTotInclExRounding";
		public const string ORDTOTINCLEXROUNDING = "OrdTotInclExRounding";
		public const string FINVTOTINCLFOREIGNEXROUNDING = "fInvTotInclForeignExRounding";
		public const string FORDTOTINCLFOREIGNEXROUNDING = "fOrdTotInclForeignExRounding";
		public const string IEUNOTCID = "iEUNoTCID";
		public const string IPOAUTHSTATUS = "iPOAuthStatus";
		public const string IPOINCIDENTID = "iPOIncidentID";
		public const string ISUPERVISORID = "iSupervisorID";
		public const string IMERGEDDOCID = "iMergedDocID";
		public const string IDOCEMAILED = "iDocEmailed";
		public const string FDEPOSITAMOUNTFOREIGN = "fDepositAmountForeign";
		public const string FREFUNDAMOUNT = "fRefundAmount";
		public const string BTAXPERLINE = "bTaxPerLine";
		public const string FDEPOSITAMOUNTTOTAL = "fDepositAmountTotal";
		public const string FDEPOSITAMOUNTUNALLOCATED = "fDepositAmountUnallocated";
		public const string FDEPOSITAMOUNTNEW = "fDepositAmountNew";
		public const string FDEPOSITAMOUNTTOTALFOREIGN = "fDepositAmountTotalForeign";
		public const string FDEPOSITAMOUNTUNALLOCATEDFOREIGN = "fDepositAmountUnallocatedForeign";
		public const string FREFUNDAMOUNTFOREIGN = "fRefundAmountForeign";
		public const string KEEPASIDECOLLECTIONDATE = "KeepAsideCollectionDate";
		public const string KEEPASIDEEXPIRYDATE = "KeepAsideExpiryDate";
		public const string CCONTACT = "cContact";
		public const string CTELEPHONE = "cTelephone";
		public const string CFAX = "cFax";
		public const string CEMAIL = "cEmail";
		public const string CCELLULAR = "cCellular";
		public const string IMGORDERSIGNATURE = "imgOrderSignature";
		public const string IINSURANCESTATE = "iInsuranceState";
		public const string CAUTHORISEDBY = "cAuthorisedBy";
		public const string CCLAIMNUMBER = "cClaimNumber";
		public const string CPOLICYNUMBER = "cPolicyNumber";
		public const string DINCIDENTDATE = "dIncidentDate";
		public const string CEXCESSACCNAME = "cExcessAccName";
		public const string CEXCESSACCCONT1 = "cExcessAccCont1";
		public const string CEXCESSACCCONT2 = "cExcessAccCont2";
		public const string FEXCESSAMT = "fExcessAmt";
		public const string FEXCESSPCT = "fExcessPct";
		public const string FEXCESSEXCLUSIVE = "fExcessExclusive";
		public const string FEXCESSINCLUSIVE = "fExcessInclusive";
		public const string FEXCESSTAX = "fExcessTax";
		public const string FADDCHARGEEXCLUSIVE = "fAddChargeExclusive";
		public const string FADDCHARGETAX = "fAddChargeTax";
		public const string FADDCHARGEINCLUSIVE = "fAddChargeInclusive";
		public const string FADDCHARGEEXCLUSIVEFOREIGN = "fAddChargeExclusiveForeign";
		public const string FADDCHARGETAXFOREIGN = "fAddChargeTaxForeign";
		public const string FADDCHARGEINCLUSIVEFOREIGN = "fAddChargeInclusiveForeign";
		public const string FORDADDCHARGEEXCLUSIVE = "fOrdAddChargeExclusive";
		public const string FORDADDCHARGETAX = "fOrdAddChargeTax";
		public const string FORDADDCHARGEINCLUSIVE = "fOrdAddChargeInclusive";
		public const string FORDADDCHARGEEXCLUSIVEFOREIGN = "fOrdAddChargeExclusiveForeign";
		public const string FORDADDCHARGETAXFOREIGN = "fOrdAddChargeTaxForeign";
		public const string FORDADDCHARGEINCLUSIVEFOREIGN = "fOrdAddChargeInclusiveForeign";
		public const string IINVOICESPLITDOCID = "iInvoiceSplitDocID";
		public const string CGIVNUMBER = "cGIVNumber";
		public const string BISDCORDER = "bIsDCOrder";
		public const string IDCBRANCHID = "iDCBranchID";
		public const string ISALESBRANCHID = "iSalesBranchID";
		/// <summary>
		/// Also assigned to branchIDFieldName in the constructor. It is the only column constant
		/// given that role here, and unlike the other InvNum_ audit columns below it its property
		/// has a setter.
		/// </summary>
		public const string INVNUM_IBRANCHID = "InvNum_iBranchID";
		/// <summary>
		/// These six audit columns get getter-only properties further down, so this class offers
		/// callers no way to assign them, although they are declared with defaults like every other
		/// column.
		/// </summary>
		public const string INVNUM_DCREATEDDATE = "InvNum_dCreatedDate";
		public const string INVNUM_DMODIFIEDDATE = "InvNum_dModifiedDate";
		public const string INVNUM_ICREATEDBRANCHID = "InvNum_iCreatedBranchID";
		public const string INVNUM_IMODIFIEDBRANCHID = "InvNum_iModifiedBranchID";
		public const string INVNUM_ICREATEDAGENTID = "InvNum_iCreatedAgentID";
		public const string INVNUM_IMODIFIEDAGENTID = "InvNum_iModifiedAgentID";
		public const string ICANCELLATIONREASONID = "iCancellationReasonID";
		public const string BIDFPROCCESSED = "bIDFProccessed";
		public const string BSBSI = "bSBSI";
		public const string IIMPORTDECLARATIONID = "iImportDeclarationID";
		public const string CPERMITNUMBER = "cPermitNumber";
		public const string ISTATEID = "iStateID";
		public const string CDPORDSERVICETASKNO = "cDPOrdServiceTaskNo";
		public const string CDSORDSERVICETASKNO = "cDSOrdServiceTaskNo";
		public const string CDCRNSERVICETASKNO = "cDCrnServiceTaskNo";
		public const string CDSMEXTORDERNUM = "cDSMExtOrderNum";
		/// <summary>
		/// Last declared column; its property caps values at 200 characters, the largest string
		/// limit in this class apart from the 255-character message fields.
		/// </summary>
		public const string CHASH = "cHash";

		#region Constructor

		/// <summary>
		/// Registers every column with fieldManager before any property can be used. The runtime
		/// type of each default fixes how the matching getter must read it. For example DOCTYPE
		/// starts as a boxed int 0, so (int)fields[DOCTYPE] succeeds, while GRVID starts as 0L and
		/// its getter goes through Convert.ToInt64.
		/// </summary>
		public DBInvNum()
		{
			// Writes only when the trace switch is at verbose level, so creating a record is
			// silent in a normal run.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvNum");

			//declare fields
			fieldManager.Declare(AUTOINDEX, 0L);
			// Int columns use the int literal 0. Declaring one of them with 0L or 0D instead would
			// make its directly unboxing getter throw InvalidCastException on a fresh record.
			fieldManager.Declare(DOCTYPE, 0);
			fieldManager.Declare(DOCVERSION, 0);
			fieldManager.Declare(DOCSTATE, 0);
			fieldManager.Declare(DOCFLAG, 0);
			// Id columns declared with 0L are the ones whose properties are long; their getters
			// use Convert.ToInt64, so they tolerate other numeric boxings as well.
			fieldManager.Declare(ORIGDOCID, 0L);
			// String columns start as string.Empty, matching the setters, which also store empty
			// rather than null.
			fieldManager.Declare(INVNUMBER, string.Empty);
			fieldManager.Declare(GRVNUMBER, string.Empty);
			fieldManager.Declare(GRVID, 0L);
			fieldManager.Declare(ACCOUNTID, 0);
			fieldManager.Declare(DESCRIPTION, string.Empty);
			// Date columns start at Defaults.NullDate. Insert and Update send that exact value as
			// SQL NULL, so a date nobody sets is stored as NULL rather than as a literal date.
			fieldManager.Declare(INVDATE, Defaults.NullDate);
			fieldManager.Declare(ORDERDATE, Defaults.NullDate);
			fieldManager.Declare(DUEDATE, Defaults.NullDate);
			fieldManager.Declare(DELIVERYDATE, Defaults.NullDate);
			// Flag columns start as false and are read back with a direct (bool) cast, so they
			// must always hold a boxed bool.
			fieldManager.Declare(TAXINCLUSIVE, false);
			fieldManager.Declare(EMAIL_SENT, 0);
			fieldManager.Declare(ADDRESS1, string.Empty);
			fieldManager.Declare(ADDRESS2, string.Empty);
			fieldManager.Declare(ADDRESS3, string.Empty);
			fieldManager.Declare(ADDRESS4, string.Empty);
			fieldManager.Declare(ADDRESS5, string.Empty);
			fieldManager.Declare(ADDRESS6, string.Empty);
			fieldManager.Declare(PADDRESS1, string.Empty);
			fieldManager.Declare(PADDRESS2, string.Empty);
			fieldManager.Declare(PADDRESS3, string.Empty);
			fieldManager.Declare(PADDRESS4, string.Empty);
			fieldManager.Declare(PADDRESS5, string.Empty);
			fieldManager.Declare(PADDRESS6, string.Empty);
			fieldManager.Declare(DELMETHODID, 0);
			fieldManager.Declare(DOCREPID, 0);
			fieldManager.Declare(ORDERNUM, string.Empty);
			fieldManager.Declare(DELIVERYNOTE, string.Empty);
			// Amount columns start as 0D, a boxed double, matching the (double) casts in their
			// getters; a boxed int 0 here would make those getters throw.
			fieldManager.Declare(INVDISC, 0D);
			fieldManager.Declare(INVDISCREASONID, 0);
			fieldManager.Declare(MESSAGE1, string.Empty);
			fieldManager.Declare(MESSAGE2, string.Empty);
			fieldManager.Declare(MESSAGE3, string.Empty);
			fieldManager.Declare(PROJECTID, 0);
			fieldManager.Declare(TILLID, 0);
			fieldManager.Declare(POSAMNTTENDERED, 0D);
			fieldManager.Declare(POSCHANGE, 0D);
			fieldManager.Declare(GRVSPLITFIXEDCOST, false);
			fieldManager.Declare(GRVSPLITFIXEDAMNT, 0D);
			fieldManager.Declare(ORDERSTATUSID, 0);
			fieldManager.Declare(ORDERPRIORITYID, 0);
			fieldManager.Declare(EXTORDERNUM, string.Empty);
			fieldManager.Declare(FOREIGNCURRENCYID, 0);
			fieldManager.Declare(INVDISCAMNT, 0D);
			fieldManager.Declare(INVDISCAMNTEX, 0D);
			fieldManager.Declare(INVTOTEXCLDEX, 0D);
			fieldManager.Declare(INVTOTTAXDEX, 0D);
			fieldManager.Declare(INVTOTINCLDEX, 0D);
			fieldManager.Declare(INVTOTEXCL, 0D);
			fieldManager.Declare(INVTOTTAX, 0D);
			fieldManager.Declare(INVTOTINCL, 0D);
			fieldManager.Declare(ORDDISCAMNT, 0D);
			fieldManager.Declare(ORDDISCAMNTEX, 0D);
			fieldManager.Declare(ORDTOTEXCLDEX, 0D);
			fieldManager.Declare(ORDTOTTAXDEX, 0D);
			fieldManager.Declare(ORDTOTINCLDEX, 0D);
			fieldManager.Declare(ORDTOTEXCL, 0D);
			fieldManager.Declare(ORDTOTTAX, 0D);
			fieldManager.Declare(ORDTOTINCL, 0D);
			fieldManager.Declare(BUSEFIXEDPRICES, false);
			fieldManager.Declare(IDOCPRINTED, 0);
			fieldManager.Declare(IINVNUMAGENTID, 0);
			fieldManager.Declare(FEXCHANGERATE, 0D);
			fieldManager.Declare(FGRVSPLITFIXEDAMNTFOREIGN, 0D);
			fieldManager.Declare(FINVDISCAMNTFOREIGN, 0D);
			fieldManager.Declare(FINVDISCAMNTEXFOREIGN, 0D);
			fieldManager.Declare(FINVTOTEXCLDEXFOREIGN, 0D);
			fieldManager.Declare(FINVTOTTAXDEXFOREIGN, 0D);
			fieldManager.Declare(FINVTOTINCLDEXFOREIGN, 0D);
			fieldManager.Declare(FINVTOTEXCLFOREIGN, 0D);
			fieldManager.Declare(FINVTOTTAXFOREIGN, 0D);
			fieldManager.Declare(FINVTOTINCLFOREIGN, 0D);
			fieldManager.Declare(FORDDISCAMNTFOREIGN, 0D);
			fieldManager.Declare(FORDDISCAMNTEXFOREIGN, 0D);
			fieldManager.Declare(FORDTOTEXCLDEXFOREIGN, 0D);
			fieldManager.Declare(FORDTOTTAXDEXFOREIGN, 0D);
			fieldManager.Declare(FORDTOTINCLDEXFOREIGN, 0D);
			fieldManager.Declare(FORDTOTEXCLFOREIGN, 0D);
			fieldManager.Declare(FORDTOTTAXFOREIGN, 0D);
			fieldManager.Declare(FORDTOTINCLFOREIGN, 0D);
			fieldManager.Declare(CTAXNUMBER, string.Empty);
			fieldManager.Declare(CACCOUNTNAME, string.Empty);
			fieldManager.Declare(IPROSPECTID, 0);
			fieldManager.Declare(IOPPORTUNITYID, 0);
			fieldManager.Declare(INVTOTROUNDING, 0D);
			fieldManager.Declare(ORDTOTROUNDING, 0D);
			fieldManager.Declare(FINVTOTFOREIGNROUNDING, 0D);
			fieldManager.Declare(FORDTOTFOREIGNROUNDING, 0D);
			fieldManager.Declare(BINVROUNDING, false);
			fieldManager.Declare(IINVSETTLEMENTTERMSID, 0);
			fieldManager.Declare(CSETTLEMENTTERMINVMSG, string.Empty);
			fieldManager.Declare(IORDERCANCELREASONID, 0);
			fieldManager.Declare(ILINKEDDOCID, 0L);
			fieldManager.Declare(BLINKEDTEMPLATE, false);
			fieldManager.Declare(INVTOTINCLEXROUNDING, 0D);
			fieldManager.Declare(ORDTOTINCLEXROUNDING, 0D);
			fieldManager.Declare(FINVTOTINCLFOREIGNEXROUNDING, 0D);
			fieldManager.Declare(FORDTOTINCLFOREIGNEXROUNDING, 0D);
			fieldManager.Declare(IEUNOTCID, 0);
			fieldManager.Declare(IPOAUTHSTATUS, 0);
			fieldManager.Declare(IPOINCIDENTID, 0);
			fieldManager.Declare(ISUPERVISORID, 0);
			fieldManager.Declare(IMERGEDDOCID, 0L);
			fieldManager.Declare(IDOCEMAILED, 0);
			fieldManager.Declare(FDEPOSITAMOUNTFOREIGN, 0D);
			fieldManager.Declare(FREFUNDAMOUNT, 0D);
			fieldManager.Declare(BTAXPERLINE, false);
			fieldManager.Declare(FDEPOSITAMOUNTTOTAL, 0D);
			fieldManager.Declare(FDEPOSITAMOUNTUNALLOCATED, 0D);
			fieldManager.Declare(FDEPOSITAMOUNTNEW, 0D);
			fieldManager.Declare(FDEPOSITAMOUNTTOTALFOREIGN, 0D);
			fieldManager.Declare(FDEPOSITAMOUNTUNALLOCATEDFOREIGN, 0D);
			fieldManager.Declare(FREFUNDAMOUNTFOREIGN, 0D);
			fieldManager.Declare(KEEPASIDECOLLECTIONDATE, Defaults.NullDate);
			fieldManager.Declare(KEEPASIDEEXPIRYDATE, Defaults.NullDate);
			fieldManager.Declare(CCONTACT, string.Empty);
			fieldManager.Declare(CTELEPHONE, string.Empty);
			fieldManager.Declare(CFAX, string.Empty);
			fieldManager.Declare(CEMAIL, string.Empty);
			fieldManager.Declare(CCELLULAR, string.Empty);
			// The signature starts as an empty byte array, not null, so the imgOrderSignature
			// getter returns a zero-length array on a new record.
			fieldManager.Declare(IMGORDERSIGNATURE, new byte[0]);
			fieldManager.Declare(IINSURANCESTATE, 0);
			fieldManager.Declare(CAUTHORISEDBY, string.Empty);
			fieldManager.Declare(CCLAIMNUMBER, string.Empty);
			fieldManager.Declare(CPOLICYNUMBER, string.Empty);
			fieldManager.Declare(DINCIDENTDATE, Defaults.NullDate);
			fieldManager.Declare(CEXCESSACCNAME, string.Empty);
			fieldManager.Declare(CEXCESSACCCONT1, string.Empty);
			fieldManager.Declare(CEXCESSACCCONT2, string.Empty);
			fieldManager.Declare(FEXCESSAMT, 0D);
			fieldManager.Declare(FEXCESSPCT, 0D);
			fieldManager.Declare(FEXCESSEXCLUSIVE, 0D);
			fieldManager.Declare(FEXCESSINCLUSIVE, 0D);
			fieldManager.Declare(FEXCESSTAX, 0D);
			fieldManager.Declare(FADDCHARGEEXCLUSIVE, 0D);
			fieldManager.Declare(FADDCHARGETAX, 0D);
			fieldManager.Declare(FADDCHARGEINCLUSIVE, 0D);
			fieldManager.Declare(FADDCHARGEEXCLUSIVEFOREIGN, 0D);
			fieldManager.Declare(FADDCHARGETAXFOREIGN, 0D);
			fieldManager.Declare(FADDCHARGEINCLUSIVEFOREIGN, 0D);
			fieldManager.Declare(FORDADDCHARGEEXCLUSIVE, 0D);
			fieldManager.Declare(FORDADDCHARGETAX, 0D);
			fieldManager.Declare(FORDADDCHARGEINCLUSIVE, 0D);
			fieldManager.Declare(FORDADDCHARGEEXCLUSIVEFOREIGN, 0D);
			fieldManager.Declare(FORDADDCHARGETAXFOREIGN, 0D);
			fieldManager.Declare(FORDADDCHARGEINCLUSIVEFOREIGN, 0D);
			fieldManager.Declare(IINVOICESPLITDOCID, 0L);
			fieldManager.Declare(CGIVNUMBER, string.Empty);
			fieldManager.Declare(BISDCORDER, false);
			fieldManager.Declare(IDCBRANCHID, 0);
			fieldManager.Declare(ISALESBRANCHID, 0);
			fieldManager.Declare(INVNUM_IBRANCHID, 0);
			// Audit dates also start at NullDate, so a new record reports NullDate for them even
			// though their properties have no setter.
			fieldManager.Declare(INVNUM_DCREATEDDATE, Defaults.NullDate);
			fieldManager.Declare(INVNUM_DMODIFIEDDATE, Defaults.NullDate);
			fieldManager.Declare(INVNUM_ICREATEDBRANCHID, 0);
			fieldManager.Declare(INVNUM_IMODIFIEDBRANCHID, 0);
			fieldManager.Declare(INVNUM_ICREATEDAGENTID, 0);
			fieldManager.Declare(INVNUM_IMODIFIEDAGENTID, 0);
			fieldManager.Declare(ICANCELLATIONREASONID, 0);
			fieldManager.Declare(BIDFPROCCESSED, false);
			fieldManager.Declare(BSBSI, false);
			fieldManager.Declare(IIMPORTDECLARATIONID, 0);
			fieldManager.Declare(CPERMITNUMBER, string.Empty);
			fieldManager.Declare(ISTATEID, 0);
			fieldManager.Declare(CDPORDSERVICETASKNO, string.Empty);
			fieldManager.Declare(CDSORDSERVICETASKNO, string.Empty);
			fieldManager.Declare(CDCRNSERVICETASKNO, string.Empty);
			fieldManager.Declare(CDSMEXTORDERNUM, string.Empty);
			fieldManager.Declare(CHASH, string.Empty);

			//declare autoincrement field
			fieldManager.Declare(AUTOINDEX, 0L, true);

			//declare the table name
			tableName = TABLENAME;

			// Names the branch column for RecordWrapperBase, just as tableName was set from
			// TABLENAME above; both assignments happen last, after all columns are declared.
			branchIDFieldName = INVNUM_IBRANCHID;
		}

		/// <summary>
		/// Retrieves a database record with the specified autoindex.
		/// If no record exists, a <see cref="EvolutionException"/> is thrown.
		/// </summary>
		/// <returns>An instance of <b>DBInvNum</b> containing the queried information.</returns>
		public static DBInvNum GetRecord(long autoIndex)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvNum from PK");
			// Only 0 is rejected here, before any query runs. Negative values pass this check, so
			// the -1 that GetID returns for no match reaches Get and fails there with
			// EvolutionDatabaseException when no row has that AutoIndex.
			if (autoIndex == 0)
			{
				throw new EvolutionDatabaseException("Cannot instantiate InvNum with autoIndex == 0");
			}
			// A new instance is built first so every field holds its declared default. Get then
			// fills it through readFields, and if Get throws, the partly filled record is never
			// returned to the caller.
			DBInvNum record = new DBInvNum();
			record.Get(autoIndex);

			return record;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Retrieves a record of type InvNum.
		/// </summary>
		/// <param name="autoIndex"></param> 
		public override void Get(long autoIndex)
		{
			#region SQL Definition
			string criteria = null;
			// Formats the key straight into the criteria text. For example autoIndex 42 gives
			// 'AutoIndex = 42' padded with newlines and tabs. The string overload appends this
			// after its where keyword, and the padding is trimmed only for the not-found message.
			criteria = string.Format(@"
				AutoIndex = {0} 
			", autoIndex);
			// Delegates to Get(string), so connection checks, transaction binding and the
			// not-found error are handled in one place for both overloads.
			Get(criteria);
			#endregion
		}

		/// <summary>
		/// Retrieves a record of type InvNum.
		/// </summary>
		/// <param name="criteria">Additional filtering for the 'select' command</param>
		public override void Get(string criteria)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting InvNum");

			// Reads the static connection held by RecordWrapperBase. Being static, it is a single
			// connection shared by every record wrapper, so opening it here also leaves it open
			// for the next wrapper that uses it.
			SqlConnection dbConn = RecordWrapperBase.dbConn;
			#region SQL Definition
			// The base text already ends with 'where ', so criteria must be a bare condition such
			// as 'DocType = 4', without its own where keyword. With no order by clause, top 1
			// picks whichever matching row SQL Server returns first.
			SqlCommand command = new SqlCommand("select top 1 * from [InvNum] where ", dbConn);
			// The timeout comes from DatabaseContext, so every command in this class shares one
			// setting.
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// A null or empty criteria would leave the statement ending in 'where ', so it is
			// refused here with EvolutionException before any connection work is done.
			if (string.IsNullOrEmpty(criteria))
			{
				throw new EvolutionException("Cannot retrieve InvNum record without criteria");
			}

			command.CommandText += criteria;
			#endregion
			#region Database Connection
			// Checked before dbConn.State is read, so a missing connection surfaces as
			// EvolutionDatabaseException rather than as a NullReferenceException.
			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record (InvNum) cannot be retrieved: database connection has not been initialised.");
			}

			// Only a Closed connection is opened, and this method does not close it again, so the
			// connection stays open across later calls.
			if (dbConn.State == ConnectionState.Closed)
			{
				dbConn.Open();
			}

			// When a transaction is active, ADO.NET requires every command on its connection to
			// carry it. Attaching it here lets the read run inside the caller's transaction and
			// see that transaction's uncommitted writes.
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}
			#endregion
			#region Query Reader
			// SingleRow matches the top 1 in the query and tells the provider that at most one row
			// is wanted.
			SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow);
			#endregion
			#region Error Handling
			// HasRows is tested before Read so that a missing row becomes a descriptive exception.
			// The reader is closed first because an open reader blocks further commands on the
			// same connection.
			if (!reader.HasRows)
			{
				reader.Close();
				// Passes the criteria trimmed of its surrounding whitespace as the message
				// argument, so Get(42) reports 'AutoIndex = 42' without the newlines and tabs of
				// the formatted text.
				throw new EvolutionDatabaseException("InvNum record with '{0}' was not found.", criteria.Trim());
			}
			#endregion

			// Read moves to the single row, and readFields from the base class copies it into this
			// record. The finally block closes the reader whether or not that copy throws, which
			// frees the connection for the next command.
			try
			{
				reader.Read();
				readFields(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Retrieves a record's primary key.
		/// </summary>
		/// <param name="criteria">Additional filtering for the 'select' command</param>
		/// <returns>Value of the primary key, or negative if no matching row is found.</returns>
		[DebuggerStepThrough]
		public static long GetID(string criteria)
		{
			// Passes empty joins and order, so criteria becomes the whole where condition. An
			// empty criteria therefore adds no where clause and returns the AutoIndex of the first
			// row SQL Server yields from the whole table.
			return GetID(string.Empty, criteria, string.Empty);
		}

		/// <summary>
		/// Retrieves a record's primary key.
		/// </summary>
		/// <param name="joins">Joins to apply to the record retrieval</param>
		/// <param name="filters">Filters criteria</param>
		/// <param name="order">Ordering criteria</param>
		/// <returns>Value of the primary key, or negative if no matching row is found.</returns>
		[DebuggerStepThrough]
		public static long GetID(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from InvNum");

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// Builds 'select top 1 AutoIndex from [InvNum] core' plus the optional parts. The
			// alias core lets joins and filters write core.AutoIndex when a joined table has a
			// column of the same name. For example, empty joins, filters 'DocType = 4' and order
			// 'AutoIndex desc' give '... core  where DocType = 4 order by AutoIndex desc'. Because
			// their Length is read, filters and order must be non-null; joins is appended as given
			// after the trailing space.
			SqlCommand command = new SqlCommand("select top 1 AutoIndex from [InvNum] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");
			}

			// result stays null when ExecuteScalar finds no row, and the code after the try block
			// turns that into -1.
			Object result = null;
			try
			{
				// Uses the same open-if-closed rule as Get; the connection is left open
				// afterwards.
				if (dbConn.State == ConnectionState.Closed)
				{
					dbConn.Open();
				}

				// The transaction is bound for the same reason as in Get, so the lookup sees rows
				// written earlier in the caller's transaction.
				if (DatabaseContext.DBTransaction != null)
				{
					command.Transaction = DatabaseContext.DBTransaction;
				}

				// ExecuteScalar returns the first column of the first row, or null when the query
				// yields no rows.
				result = command.ExecuteScalar();
			}
			finally
			{
			}

			// Null means no matching row, so -1 is returned instead of an exception. Callers must
			// test for a negative value before passing it on as a key, and GetRecord does not
			// reject -1 by itself.
			if (result == null)
			{
				return -1L;
			}
			else
			{
				// Convert.ToInt64 accepts whatever numeric type the provider boxed, so an int or a
				// bigint identity both come back as long.
				return Convert.ToInt64(result);
			}
		}

		/// <summary>
		/// Lists records.
		/// </summary>
		/// <param name="joins">Joins to apply to the record retrieval</param>
		/// <param name="filters">Filters criteria</param>
		/// <returns>A DataTable containing the selected rows.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters)
		{
			// Delegates with an empty order, so the rows come back in whatever order SQL Server
			// produces.
			return List(joins, filters, string.Empty);
		}

		/// <summary>
		/// Lists records.
		/// </summary>
		/// <param name="joins">Joins to apply to the record retrieval</param>
		/// <param name="filters">Filters criteria</param>
		/// <param name="order">Ordering criteria</param>
		/// <returns>A DataTable containing the selected rows.</returns>
		[DebuggerStepThrough]
		public static DataTable List(string joins, string filters, string order)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing InvNum");

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			// Has the same text shape and alias as GetID, but selects every column and has no top,
			// so every matching row is loaded. With empty filters the whole table is read into
			// memory. With joins, select * also returns the joined tables' columns.
			SqlCommand command = new SqlCommand("select * from [InvNum] core "
				+ joins
				+ (filters.Length > 0 ? " where " + filters : string.Empty)
				+ (order.Length > 0 ? " order by " + order : string.Empty), dbConn);
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			// SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
			// when finished. For that reason this method, unlike the others, neither checks nor
			// opens dbConn.
			SqlDataAdapter adapter = new SqlDataAdapter();
			DataTable dataSource = new DataTable();

			adapter.SelectCommand = command;

			// The transaction is attached to the select command for the same reason as in Get: a
			// command on a connection with a pending transaction must carry that transaction.
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			// Fill creates the DataTable's columns from the result schema, so the table holds the
			// columns of the select list, including any that joins bring in, and one row per
			// match.
			adapter.Fill(dataSource);

			return dataSource;
		}

		/// <summary>
		/// Inserts a record of type InvNum.
		/// </summary>
		[DebuggerStepThrough]
		public void Insert()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into InvNum");

			SqlConnection dbConn = RecordWrapperBase.dbConn;

			#region SQL Definition
			// Starts with empty text; the statement is assembled below and assigned before the
			// parameters are bound.
			SqlCommand command = new SqlCommand(string.Empty, dbConn);

			StringBuilder sql = new StringBuilder();
			sql.Append("insert into [InvNum] (\n");

			// firstParam puts a leading space before the first name and a comma before each later
			// one, so the list never ends with a stray comma.
			bool firstParam = true;
			// Columns come from writableFields, so only fields in that collection are inserted.
			// Any column the list omits gets whatever value the table supplies for it.
			foreach (string field in writableFields.FieldNames)
			{
				if (firstParam)
				{
					sql.Append("\t ");
				}
				else
				{
					sql.Append("\t,");
				}
				// The newlines and tabs only make the text readable in traces; SQL ignores them.
				sql.Append(field + "\n");
				firstParam = false;
			}
			sql.Append(")\nvalues (\n");

			// Reset so that the values list gets the same leading-space-then-comma pattern. It
			// walks writableFields in the same order as the column list, and that shared order is
			// what pairs each column with its parameter.
			firstParam = true;
			foreach (string field in writableFields.FieldNames)
			{
				if (firstParam)
				{
					sql.Append("\t @");
				}
				else
				{
					sql.Append("\t,@");
				}
				sql.Append(field + "\n");
				firstParam = false;
			}
			// scope_identity() returns the identity value generated by this insert in the same
			// scope, so identities created by triggers on other tables are not picked up. For
			// writable fields DocType and InvNumber, the whole text reads 'insert into [InvNum]
			// (DocType, InvNumber) values (@DocType, @InvNumber) select scope_identity()', spread
			// over several lines.
			sql.Append(")\nselect scope_identity() ");
			#endregion

			command.CommandText = sql.ToString();

			#region Parameter Binding
			// Binds one parameter per writable field, using the same '@' plus column name as the
			// values list, so the names match exactly.
			foreach (string field in writableFields.FieldNames)
			{
				// A DateTime equal to Defaults.NullDate is sent as DBNull, so an unset InvDate is
				// stored as SQL NULL. Any other date, and every non-date value, goes through
				// AddWithValue, which infers the SQL type from the .NET type of the boxed value.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				{
					command.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else
				{
					command.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}
			#endregion
			#region Database Connection
			// The null check comes after the text and parameters are built, since building them
			// needs no connection; only opening and executing do.
			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record (InvNum) cannot be inserted: database connection has not been initialised.");
			}

			// Same open-if-closed rule as Get; the connection stays open after the insert.
			if (dbConn.State == ConnectionState.Closed)
			{
				dbConn.Open();
			}

			// Binding the active transaction makes the insert part of it, so a rollback by the
			// caller also removes this row and invalidates the key captured below.
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			#endregion

			// ExecuteScalar returns the scope_identity() value, which SQL Server types as numeric
			// and ADO.NET boxes as decimal; Convert.ToInt64 turns it into the long key. The key is
			// written to rawFields, not through the AutoIndex property, which uses readOnlyFields.
			rawFields[AUTOINDEX] = Convert.ToInt64(command.ExecuteScalar());
		}

		/// <summary>
		/// Writes only the fields listed in modifiedFields back to the row with this record's
		/// AutoIndex, and throws when no row changes. If Defaults.OutputSqlToStream is set, it
		/// queues the command instead of running it. DebuggerStepThrough makes the debugger step
		/// over this method.
		/// </summary>
		[DebuggerStepThrough]
		public void Update()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating InvNum");

			// With nothing modified, the method returns before building SQL or touching the
			// connection. Calling Update on an unchanged record therefore does nothing and cannot
			// raise the no-rows error.
			if (modifiedFields.Count == 0)
			{
				return;
			}

			// Takes its connection from DatabaseContext.DBConnection, whereas Get, GetID, List,
			// Insert and both Delete methods use RecordWrapperBase.dbConn.
			SqlConnection dbConn = DatabaseContext.DBConnection;
			#region SQL Definition
			SqlCommand command = new SqlCommand(string.Empty, dbConn);

			StringBuilder sql = new StringBuilder();
			sql.Append("update [InvNum] set\n");

			// Same first-item logic as Insert, here producing 'Col = @Col' pairs separated by
			// commas.
			bool firstParam = true;
			foreach (string field in modifiedFields.FieldNames)
			{
				if (firstParam)
				{
					sql.Append("\t ");
				}
				else
				{
					sql.Append("\t,");
				}
				// For example, if DocState and InvDate were modified, the text becomes 'update
				// [InvNum] set DocState = @DocState, InvDate = @InvDate where AutoIndex =
				// @AutoIndex', with line breaks between the parts.
				sql.Append(field + " = @" + field + "\n");
				firstParam = false;
			}

			// The where clause always keys on AutoIndex. A record that was never loaded or
			// inserted still has AutoIndex 0, so it updates nothing unless a row with key 0
			// exists, and then reaches the no-rows exception.
			sql.Append(@"where ");
			sql.Append("AutoIndex = @AutoIndex\n");
			#endregion

			command.CommandText = sql.ToString();

			#region Parameter Binding
			foreach (string field in modifiedFields.FieldNames)
			{
				// Same NullDate-to-NULL mapping as Insert, so setting a date back to
				// Defaults.NullDate and updating writes NULL to that column.
				if (fields[field] is DateTime && (DateTime)fields[field] == Defaults.NullDate)
				{
					command.Parameters.AddWithValue("@" + field, DBNull.Value);
				}
				else
				{
					command.Parameters.AddWithValue("@" + field, fields[field]);
				}
			}

			// The key parameter is bound from fields[AUTOINDEX]. By contrast, the AutoIndex
			// property reads readOnlyFields, Delete() binds from readOnlyFields names, and Insert
			// stores the new key in rawFields.
			command.Parameters.AddWithValue("@AutoIndex", fields[AUTOINDEX]);
			#endregion

			// The transaction is attached only when one is active; otherwise the update commits on
			// its own as soon as it runs.
			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}
			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			#region Database Connection
			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
			}

			// Same open-if-closed rule as Get; this opens the DatabaseContext connection, which is
			// not necessarily the one the other methods open.
			if (dbConn.State == ConnectionState.Closed)
			{
				dbConn.Open();
			}
			#endregion

			// When Defaults.OutputSqlToStream is set, the finished command goes to
			// Defaults.AddCommandToStream and the method returns without executing it, so the
			// row-count check below does not run.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
				return;
			}

			int rowsAffected = 0;
			try
			{
				rowsAffected = command.ExecuteNonQuery();
			}
			finally
			{
			}

			#region Error Handling
			// Zero rows means no row had this AutoIndex when the statement ran. The exception is
			// raised afterwards, and any active transaction is left for the caller to commit or
			// roll back.
			if (rowsAffected == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
			#endregion
		}

		/// <summary>
		/// Removes the loaded row, using every name in readOnlyFields as an equality condition. A
		/// row matches only if each of those columns still equals the value this record holds.
		/// </summary>
		[DebuggerStepThrough]
		public void Delete()
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from InvNum");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			#region SQL Definition
			SqlCommand command = new SqlCommand(string.Empty, dbConn);

			StringBuilder sql = new StringBuilder();
			sql.Append("delete from [InvNum] " + "where ");

			bool firstParam = true;
			// If readOnlyFields held only AutoIndex, the text would read 'delete from [InvNum]
			// where AutoIndex = @AutoIndex'. Each further name adds a condition prefixed by 'and'
			// on a new line.
			foreach (string field in readOnlyFields.FieldNames)
			{
				if (firstParam == false)
				{
					sql.Append("\n\t and ");
				}
				sql.Append(field + " = @" + field + "\n");
				firstParam = false;
			}

			command.CommandText = sql.ToString();
			#endregion

			#region Parameter Binding
			// Values are bound as stored, without the NullDate-to-NULL step that Insert and Update
			// apply to dates.
			foreach (string field in readOnlyFields.FieldNames)
			{
				command.Parameters.AddWithValue("@" + field, fields[field]);
			}
			#endregion
			#region Database Connection
			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			// Same open-if-closed rule as Get; the connection stays open after the delete.
			if (dbConn.State == ConnectionState.Closed)
			{
				dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			#endregion

			// Same stream switch as Update: the command is queued, not run, and no row-count error
			// can follow.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
				return;
			}

			int rowsAffected = 0;
			try
			{
				rowsAffected = command.ExecuteNonQuery();
			}
			finally
			{
			}

			#region Error Handling
			// Zero rows means no row matched every condition, for example because another session
			// deleted or changed it first.
			if (rowsAffected == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
			#endregion
		}

		/// <summary>
		/// Deletes by key alone, with no record loaded. Unlike Get(long), which formats the key
		/// into the text, this method binds autoIndex as a parameter.
		/// </summary>
		[DebuggerStepThrough]
		public static void Delete(long autoIndex)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from InvNum");

			SqlConnection dbConn = RecordWrapperBase.dbConn;
			#region SQL Definition
			SqlCommand command = new SqlCommand(string.Empty, dbConn);

			command.CommandText = @"delete from [InvNum] 
				where AutoIndex = @AutoIndex ";

			// AddWithValue with a long argument creates a bigint parameter.
			command.Parameters.AddWithValue("@AutoIndex", autoIndex);
			#endregion

			#region Database Connection
			if (dbConn == null)
			{
				throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
			}

			if (dbConn.State == ConnectionState.Closed)
			{
				dbConn.Open();
			}

			if (DatabaseContext.DBTransaction != null)
			{
				command.Transaction = DatabaseContext.DBTransaction;
			}

			command.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
			#endregion

			// Same stream switch as the instance Delete: the command is queued and the method
			// returns.
			if (Defaults.OutputSqlToStream)
			{
				Defaults.AddCommandToStream(command);
				return;
			}

			int rowsAffected = 0;
			try
			{
				rowsAffected = command.ExecuteNonQuery();
			}
			finally
			{
			}


			#region Error Handling
			// Unlike GetRecord, this method does not reject 0 up front; a key that matches no row
			// reaches this check and throws.
			if (rowsAffected == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
			#endregion
		}

		#endregion

		#region Properties

		/// <summary>
		/// Uses readOnlyFields, unlike every other property here, which use fields. Convert.ToInt64
		/// accepts the value however it was boxed, whereas the direct casts in most getters below
		/// need the exact type.
		/// </summary>
		public long AutoIndex
		{
			get { return Convert.ToInt64(readOnlyFields[AUTOINDEX]); }
			set { readOnlyFields[AUTOINDEX] = value; }
		}

		/// <summary>
		/// Int getters unbox directly, so the stored value must be a boxed int. Any other type in
		/// fields, such as a long or a short, makes the getter throw InvalidCastException.
		/// </summary>
		public int DocType
		{
			get { return (int)fields[DOCTYPE]; }
			set { fields[DOCTYPE] = value; }
		}

		public int DocVersion
		{
			get { return (int)fields[DOCVERSION]; }
			set { fields[DOCVERSION] = value; }
		}

		public int DocState
		{
			get { return (int)fields[DOCSTATE]; }
			set { fields[DOCSTATE] = value; }
		}

		public int DocFlag
		{
			get { return (int)fields[DOCFLAG]; }
			set { fields[DOCFLAG] = value; }
		}

		/// <summary>
		/// Long ids are read with Convert.ToInt64, which also accepts a boxed int. These getters
		/// therefore keep working with either boxing, while the setter always stores a long.
		/// </summary>
		public long OrigDocID
		{
			get { return Convert.ToInt64(fields[ORIGDOCID]); }
			set { fields[ORIGDOCID] = value; }
		}

		/// <summary>
		/// SQL data type: 'varchar', 50 characters (1 byte per character)
		/// </summary>
		public string InvNumber
		{
			// Casts to string without a null check. The setter below never stores null and the
			// declared default is empty, so through this class the getter returns a string.
			get { return (string)fields[INVNUMBER]; }
			set
			{
                // Null becomes empty, and more than 50 characters throws before fields changes, so
                // a failed set leaves the old value in place. Exactly 50 characters is accepted
                // and 51 is not. Length counts UTF-16 code units, not bytes.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'InvNumber' in table 'InvNum' accepts a maximum character length of 50.");
                fields[INVNUMBER] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'varchar', 50 characters (1 byte per character)
		/// </summary>
		public string GrvNumber
		{
			get { return (string)fields[GRVNUMBER]; }
			set
			{
                // Same rule as InvNumber: null is stored as empty, 50 characters are accepted, and
                // 51 are rejected with EvolutionDatabaseException, leaving the field unchanged.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'GrvNumber' in table 'InvNum' accepts a maximum character length of 50.");
                fields[GRVNUMBER] = value;
			}
		}

		public long GrvID
		{
			get { return Convert.ToInt64(fields[GRVID]); }
			set { fields[GRVID] = value; }
		}

		public int AccountID
		{
			get { return (int)fields[ACCOUNTID]; }
			set { fields[ACCOUNTID] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string Description
		{
			get { return (string)fields[DESCRIPTION]; }
			set
			{
                // Limit 40: a 40-character value is stored and a 41-character one throws. Because
                // string.Length is compared, a character outside the Basic Multilingual Plane
                // counts as two.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'Description' in table 'InvNum' accepts a maximum character length of 40.");
                fields[DESCRIPTION] = value;
			}
		}

		public DateTime InvDate
		{
			get {
				// When fields holds DBNull, the getter returns Defaults.NullDate, the value Insert
				// and Update send back as NULL, so an empty date survives a load-and-save round
				// trip as NULL. The == compares references, which works because DBNull.Value is
				// the single DBNull instance.
				if (fields[INVDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				// Any other value is unboxed as DateTime, so a stored value that is neither DBNull
				// nor a DateTime throws InvalidCastException.
				return (DateTime)fields[INVDATE];
			}
			// Stores any DateTime, NullDate included; assigning Defaults.NullDate is how a caller
			// clears the date before Insert or Update.
			set { fields[INVDATE] = value; }
		}

		public DateTime OrderDate
		{
			get {
				// Same DBNull-to-NullDate mapping as InvDate, with the same NULL round trip on
				// save.
				if (fields[ORDERDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[ORDERDATE];
			}
			set { fields[ORDERDATE] = value; }
		}

		public DateTime DueDate
		{
			get {
				// Same mapping: a NULL due date reads as Defaults.NullDate and is written back as
				// NULL.
				if (fields[DUEDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[DUEDATE];
			}
			set { fields[DUEDATE] = value; }
		}

		public DateTime DeliveryDate
		{
			get {
				// Same mapping as the other date properties.
				if (fields[DELIVERYDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[DELIVERYDATE];
			}
			set { fields[DELIVERYDATE] = value; }
		}

		public bool TaxInclusive
		{
			// Direct bool unbox; the false default declared in the constructor keeps this valid on
			// a new record.
			get { return (bool)fields[TAXINCLUSIVE]; }
			set { fields[TAXINCLUSIVE] = value; }
		}

		public int Email_Sent
		{
			// Typed int even though the name reads like a flag, so callers store a number rather
			// than a bool here.
			get { return (int)fields[EMAIL_SENT]; }
			set { fields[EMAIL_SENT] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string Address1
		{
			get { return (string)fields[ADDRESS1]; }
			set
			{
                // Each of the six Address and six PAddress properties caps at 40 characters and
                // turns null into empty, so a 40-character line passes and a 41-character one
                // throws.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'Address1' in table 'InvNum' accepts a maximum character length of 40.");
                fields[ADDRESS1] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string Address2
		{
			get { return (string)fields[ADDRESS2]; }
			set
			{
                // Same 40-character rule as Address1.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'Address2' in table 'InvNum' accepts a maximum character length of 40.");
                fields[ADDRESS2] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string Address3
		{
			get { return (string)fields[ADDRESS3]; }
			set
			{
                // Same 40-character rule; null becomes empty.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'Address3' in table 'InvNum' accepts a maximum character length of 40.");
                fields[ADDRESS3] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string Address4
		{
			get { return (string)fields[ADDRESS4]; }
			set
			{
                // Same 40-character rule; an over-long value throws and leaves the previous value
                // stored.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'Address4' in table 'InvNum' accepts a maximum character length of 40.");
                fields[ADDRESS4] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string Address5
		{
			get { return (string)fields[ADDRESS5]; }
			set
			{
                // Same 40-character rule as the other address lines.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'Address5' in table 'InvNum' accepts a maximum character length of 40.");
                fields[ADDRESS5] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string Address6
		{
			get { return (string)fields[ADDRESS6]; }
			set
			{
                // Same 40-character rule as the other address lines.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'Address6' in table 'InvNum' accepts a maximum character length of 40.");
                fields[ADDRESS6] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string PAddress1
		{
			get { return (string)fields[PADDRESS1]; }
			set
			{
                // The PAddress lines follow the same 40-character, null-to-empty rule as the
                // Address lines.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'PAddress1' in table 'InvNum' accepts a maximum character length of 40.");
                fields[PADDRESS1] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string PAddress2
		{
			get { return (string)fields[PADDRESS2]; }
			set
			{
                // Same 40-character rule as PAddress1.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'PAddress2' in table 'InvNum' accepts a maximum character length of 40.");
                fields[PADDRESS2] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string PAddress3
		{
			get { return (string)fields[PADDRESS3]; }
			set
			{
                // Same 40-character rule.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'PAddress3' in table 'InvNum' accepts a maximum character length of 40.");
                fields[PADDRESS3] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string PAddress4
		{
			get { return (string)fields[PADDRESS4]; }
			set
			{
                // Same 40-character rule.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'PAddress4' in table 'InvNum' accepts a maximum character length of 40.");
                fields[PADDRESS4] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string PAddress5
		{
			get { return (string)fields[PADDRESS5]; }
			set
			{
                // Same 40-character rule.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'PAddress5' in table 'InvNum' accepts a maximum character length of 40.");
                fields[PADDRESS5] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string PAddress6
		{
			get { return (string)fields[PADDRESS6]; }
			set
			{
                // Same 40-character rule; this is the last of the twelve address lines.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'PAddress6' in table 'InvNum' accepts a maximum character length of 40.");
                fields[PADDRESS6] = value;
			}
		}

		public int DelMethodID
		{
			get { return (int)fields[DELMETHODID]; }
			set { fields[DELMETHODID] = value; }
		}

		public int DocRepID
		{
			get { return (int)fields[DOCREPID]; }
			set { fields[DOCREPID] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string OrderNum
		{
			get { return (string)fields[ORDERNUM]; }
			set
			{
                // 50-character cap. The column is nvarchar, yet the check is on characters, just
                // as it is for the varchar InvNumber.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'OrderNum' in table 'InvNum' accepts a maximum character length of 50.");
                fields[ORDERNUM] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string DeliveryNote
		{
			get { return (string)fields[DELIVERYNOTE]; }
			set
			{
                // 50-character cap; null becomes empty.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'DeliveryNote' in table 'InvNum' accepts a maximum character length of 50.");
                fields[DELIVERYNOTE] = value;
			}
		}

		public double InvDisc
		{
			// Double getters unbox directly, and the declared 0D keeps this valid on a new record.
			// Assigning an int through the setter still stores a double, because the setter's
			// value is already typed double.
			get { return (double)fields[INVDISC]; }
			set { fields[INVDISC] = value; }
		}

		public int InvDiscReasonID
		{
			get { return (int)fields[INVDISCREASONID]; }
			set { fields[INVDISCREASONID] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 255 characters (2 bytes per character)
		/// </summary>
		public string Message1
		{
			get { return (string)fields[MESSAGE1]; }
			set
			{
                // 255-character cap: a 255-character message is stored and 256 characters throw.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 255)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'Message1' in table 'InvNum' accepts a maximum character length of 255.");
                fields[MESSAGE1] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 255 characters (2 bytes per character)
		/// </summary>
		public string Message2
		{
			get { return (string)fields[MESSAGE2]; }
			set
			{
                // Same 255-character rule as Message1.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 255)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'Message2' in table 'InvNum' accepts a maximum character length of 255.");
                fields[MESSAGE2] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 255 characters (2 bytes per character)
		/// </summary>
		public string Message3
		{
			get { return (string)fields[MESSAGE3]; }
			set
			{
                // Same 255-character rule as Message1.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 255)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'Message3' in table 'InvNum' accepts a maximum character length of 255.");
                fields[MESSAGE3] = value;
			}
		}

		public int ProjectID
		{
			get { return (int)fields[PROJECTID]; }
			set { fields[PROJECTID] = value; }
		}

		public int TillID
		{
			get { return (int)fields[TILLID]; }
			set { fields[TILLID] = value; }
		}

		public double POSAmntTendered
		{
			get { return (double)fields[POSAMNTTENDERED]; }
			set { fields[POSAMNTTENDERED] = value; }
		}

		public double POSChange
		{
			get { return (double)fields[POSCHANGE]; }
			set { fields[POSCHANGE] = value; }
		}

		public bool GrvSplitFixedCost
		{
			get { return (bool)fields[GRVSPLITFIXEDCOST]; }
			set { fields[GRVSPLITFIXEDCOST] = value; }
		}

		public double GrvSplitFixedAmnt
		{
			get { return (double)fields[GRVSPLITFIXEDAMNT]; }
			set { fields[GRVSPLITFIXEDAMNT] = value; }
		}

		public int OrderStatusID
		{
			get { return (int)fields[ORDERSTATUSID]; }
			set { fields[ORDERSTATUSID] = value; }
		}

		public int OrderPriorityID
		{
			get { return (int)fields[ORDERPRIORITYID]; }
			set { fields[ORDERPRIORITYID] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string ExtOrderNum
		{
			get { return (string)fields[EXTORDERNUM]; }
			set
			{
                // 50-character cap; an over-long value throws before fields is touched.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'ExtOrderNum' in table 'InvNum' accepts a maximum character length of 50.");
                fields[EXTORDERNUM] = value;
			}
		}

		public int ForeignCurrencyID
		{
			get { return (int)fields[FOREIGNCURRENCYID]; }
			set { fields[FOREIGNCURRENCYID] = value; }
		}

		public double InvDiscAmnt
		{
			get { return (double)fields[INVDISCAMNT]; }
			set { fields[INVDISCAMNT] = value; }
		}

		public double InvDiscAmntEx
		{
			get { return (double)fields[INVDISCAMNTEX]; }
			set { fields[INVDISCAMNTEX] = value; }
		}

		public double InvTotExclDEx
		{
			get { return (double)fields[INVTOTEXCLDEX]; }
			set { fields[INVTOTEXCLDEX] = value; }
		}

		public double InvTotTaxDEx
		{
			get { return (double)fields[INVTOTTAXDEX]; }
			set { fields[INVTOTTAXDEX] = value; }
		}

		public double InvTotInclDEx
		{
			get { return (double)fields[INVTOTINCLDEX]; }
			set { fields[INVTOTINCLDEX] = value; }
		}

		public double InvTotExcl
		{
			get { return (double)fields[INVTOTEXCL]; }
			set { fields[INVTOTEXCL] = value; }
		}

		public double InvTotTax
		{
			get { return (double)fields[INVTOTTAX]; }
			set { fields[INVTOTTAX] = value; }
		}

		public double InvTotIncl
		{
			get { return (double)fields[INVTOTINCL]; }
			set { fields[INVTOTINCL] = value; }
		}

		public double OrdDiscAmnt
		{
			get { return (double)fields[ORDDISCAMNT]; }
			set { fields[ORDDISCAMNT] = value; }
		}

		public double OrdDiscAmntEx
		{
			get { return (double)fields[ORDDISCAMNTEX]; }
			set { fields[ORDDISCAMNTEX] = value; }
		}

		public double OrdTotExclDEx
		{
			get { return (double)fields[ORDTOTEXCLDEX]; }
			set { fields[ORDTOTEXCLDEX] = value; }
		}

		public double OrdTotTaxDEx
		{
			get { return (double)fields[ORDTOTTAXDEX]; }
			set { fields[ORDTOTTAXDEX] = value; }
		}

		public double OrdTotInclDEx
		{
			get { return (double)fields[ORDTOTINCLDEX]; }
			set { fields[ORDTOTINCLDEX] = value; }
		}

		public double OrdTotExcl
		{
			get { return (double)fields[ORDTOTEXCL]; }
			set { fields[ORDTOTEXCL] = value; }
		}

		public double OrdTotTax
		{
			get { return (double)fields[ORDTOTTAX]; }
			set { fields[ORDTOTTAX] = value; }
		}

		public double OrdTotIncl
		{
			get { return (double)fields[ORDTOTINCL]; }
			set { fields[ORDTOTINCL] = value; }
		}

		public bool bUseFixedPrices
		{
			get { return (bool)fields[BUSEFIXEDPRICES]; }
			set { fields[BUSEFIXEDPRICES] = value; }
		}

		public int iDocPrinted
		{
			get { return (int)fields[IDOCPRINTED]; }
			set { fields[IDOCPRINTED] = value; }
		}

		public int iINVNUMAgentID
		{
			get { return (int)fields[IINVNUMAGENTID]; }
			set { fields[IINVNUMAGENTID] = value; }
		}

		public double fExchangeRate
		{
			// Stored as given with no range check; a new record holds 0 from its declaration until
			// a rate is set.
			get { return (double)fields[FEXCHANGERATE]; }
			set { fields[FEXCHANGERATE] = value; }
		}

		public double fGrvSplitFixedAmntForeign
		{
			get { return (double)fields[FGRVSPLITFIXEDAMNTFOREIGN]; }
			set { fields[FGRVSPLITFIXEDAMNTFOREIGN] = value; }
		}

		public double fInvDiscAmntForeign
		{
			get { return (double)fields[FINVDISCAMNTFOREIGN]; }
			set { fields[FINVDISCAMNTFOREIGN] = value; }
		}

		public double fInvDiscAmntExForeign
		{
			get { return (double)fields[FINVDISCAMNTEXFOREIGN]; }
			set { fields[FINVDISCAMNTEXFOREIGN] = value; }
		}

		public double fInvTotExclDExForeign
		{
			get { return (double)fields[FINVTOTEXCLDEXFOREIGN]; }
			set { fields[FINVTOTEXCLDEXFOREIGN] = value; }
		}

		public double fInvTotTaxDExForeign
		{
			get { return (double)fields[FINVTOTTAXDEXFOREIGN]; }
			set { fields[FINVTOTTAXDEXFOREIGN] = value; }
		}

		public double fInvTotInclDExForeign
		{
			get { return (double)fields[FINVTOTINCLDEXFOREIGN]; }
			set { fields[FINVTOTINCLDEXFOREIGN] = value; }
		}

		public double fInvTotExclForeign
		{
			get { return (double)fields[FINVTOTEXCLFOREIGN]; }
			set { fields[FINVTOTEXCLFOREIGN] = value; }
		}

		public double fInvTotTaxForeign
		{
			get { return (double)fields[FINVTOTTAXFOREIGN]; }
			set { fields[FINVTOTTAXFOREIGN] = value; }
		}

		public double fInvTotInclForeign
		{
			get { return (double)fields[FINVTOTINCLFOREIGN]; }
			set { fields[FINVTOTINCLFOREIGN] = value; }
		}

		public double fOrdDiscAmntForeign
		{
			get { return (double)fields[FORDDISCAMNTFOREIGN]; }
			set { fields[FORDDISCAMNTFOREIGN] = value; }
		}

		public double fOrdDiscAmntExForeign
		{
			get { return (double)fields[FORDDISCAMNTEXFOREIGN]; }
			set { fields[FORDDISCAMNTEXFOREIGN] = value; }
		}

		public double fOrdTotExclDExForeign
		{
			get { return (double)fields[FORDTOTEXCLDEXFOREIGN]; }
			set { fields[FORDTOTEXCLDEXFOREIGN] = value; }
		}

		public double fOrdTotTaxDExForeign
		{
			get { return (double)fields[FORDTOTTAXDEXFOREIGN]; }
			set { fields[FORDTOTTAXDEXFOREIGN] = value; }
		}

		public double fOrdTotInclDExForeign
		{
			get { return (double)fields[FORDTOTINCLDEXFOREIGN]; }
			set { fields[FORDTOTINCLDEXFOREIGN] = value; }
		}

		public double fOrdTotExclForeign
		{
			get { return (double)fields[FORDTOTEXCLFOREIGN]; }
			set { fields[FORDTOTEXCLFOREIGN] = value; }
		}

		public double fOrdTotTaxForeign
		{
			get { return (double)fields[FORDTOTTAXFOREIGN]; }
			set { fields[FORDTOTTAXFOREIGN] = value; }
		}

		public double fOrdTotInclForeign
		{
			get { return (double)fields[FORDTOTINCLFOREIGN]; }
			set { fields[FORDTOTINCLFOREIGN] = value; }
		}

		/// <summary>
		/// SQL data type: 'varchar', 50 characters (1 byte per character)
		/// </summary>
		public string cTaxNumber
		{
			get { return (string)fields[CTAXNUMBER]; }
			set
			{
                // 50-character cap on a varchar column: 50 characters pass and 51 throw.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cTaxNumber' in table 'InvNum' accepts a maximum character length of 50.");
                fields[CTAXNUMBER] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 150 characters (2 bytes per character)
		/// </summary>
		public string cAccountName
		{
			get { return (string)fields[CACCOUNTNAME]; }
			set
			{
                // 150-character cap: 150 characters are accepted and 151 throw.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 150)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAccountName' in table 'InvNum' accepts a maximum character length of 150.");
                fields[CACCOUNTNAME] = value;
			}
		}

		public int iProspectID
		{
			get { return (int)fields[IPROSPECTID]; }
			set { fields[IPROSPECTID] = value; }
		}

		public int iOpportunityID
		{
			get { return (int)fields[IOPPORTUNITYID]; }
			set { fields[IOPPORTUNITYID] = value; }
		}

		public double InvTotRounding
		{
			get { return (double)fields[INVTOTROUNDING]; }
			set { fields[INVTOTROUNDING] = value; }
		}

		public double OrdTotRounding
		{
			get { return (double)fields[ORDTOTROUNDING]; }
			set { fields[ORDTOTROUNDING] = value; }
		}

		public double fInvTotForeignRounding
		{
			get { return (double)fields[FINVTOTFOREIGNROUNDING]; }
			set { fields[FINVTOTFOREIGNROUNDING] = value; }
		}

		public double fOrdTotForeignRounding
		{
			get { return (double)fields[FORDTOTFOREIGNROUNDING]; }
			set { fields[FORDTOTFOREIGNROUNDING] = value; }
		}

		public bool bInvRounding
		{
			get { return (bool)fields[BINVROUNDING]; }
			set { fields[BINVROUNDING] = value; }
		}

		public int iInvSettlementTermsID
		{
			get { return (int)fields[IINVSETTLEMENTTERMSID]; }
			set { fields[IINVSETTLEMENTTERMSID] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 255 characters (2 bytes per character)
		/// </summary>
		public string cSettlementTermInvMsg
		{
			get { return (string)fields[CSETTLEMENTTERMINVMSG]; }
			set
			{
                // 255-character cap, the same limit as the Message fields.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 255)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cSettlementTermInvMsg' in table 'InvNum' accepts a maximum character length of 255.");
                fields[CSETTLEMENTTERMINVMSG] = value;
			}
		}

		public int iOrderCancelReasonID
		{
			get { return (int)fields[IORDERCANCELREASONID]; }
			set { fields[IORDERCANCELREASONID] = value; }
		}

		public long iLinkedDocID
		{
			// Long id read with Convert.ToInt64, like OrigDocID and GrvID.
			get { return Convert.ToInt64(fields[ILINKEDDOCID]); }
			set { fields[ILINKEDDOCID] = value; }
		}

		public bool bLinkedTemplate
		{
			get { return (bool)fields[BLINKEDTEMPLATE]; }
			set { fields[BLINKEDTEMPLATE] = value; }
		}

		public double InvTotInclExRounding
		{
			get { return (double)fields[INVTOTINCLEXROUNDING]; }
			set { fields[INVTOTINCLEXROUNDING] = value; }
		}

		public double OrdTotInclExRounding
		{
			get { return (double)fields[ORDTOTINCLEXROUNDING]; }
			set { fields[ORDTOTINCLEXROUNDING] = value; }
		}

		public double fInvTotInclForeignExRounding
		{
			get { return (double)fields[FINVTOTINCLFOREIGNEXROUNDING]; }
			set { fields[FINVTOTINCLFOREIGNEXROUNDING] = value; }
		}

		public double fOrdTotInclForeignExRounding
		{
			get { return (double)fields[FORDTOTINCLFOREIGNEXROUNDING]; }
			set { fields[FORDTOTINCLFOREIGNEXROUNDING] = value; }
		}

		public int iEUNoTCID
		{
			get { return (int)fields[IEUNOTCID]; }
			set { fields[IEUNOTCID] = value; }
		}

		public int iPOAuthStatus
		{
			get { return (int)fields[IPOAUTHSTATUS]; }
			set { fields[IPOAUTHSTATUS] = value; }
		}

		public int iPOIncidentID
		{
			get { return (int)fields[IPOINCIDENTID]; }
			set { fields[IPOINCIDENTID] = value; }
		}

		public int iSupervisorID
		{
			get { return (int)fields[ISUPERVISORID]; }
			set { fields[ISUPERVISORID] = value; }
		}

		public long iMergedDocID
		{
			// Long id read with Convert.ToInt64; the setter stores a long.
			get { return Convert.ToInt64(fields[IMERGEDDOCID]); }
			set { fields[IMERGEDDOCID] = value; }
		}

		public int iDocEmailed
		{
			get { return (int)fields[IDOCEMAILED]; }
			set { fields[IDOCEMAILED] = value; }
		}

		public double fDepositAmountForeign
		{
			get { return (double)fields[FDEPOSITAMOUNTFOREIGN]; }
			set { fields[FDEPOSITAMOUNTFOREIGN] = value; }
		}

		public double fRefundAmount
		{
			get { return (double)fields[FREFUNDAMOUNT]; }
			set { fields[FREFUNDAMOUNT] = value; }
		}

		public bool bTaxPerLine
		{
			get { return (bool)fields[BTAXPERLINE]; }
			set { fields[BTAXPERLINE] = value; }
		}

		public double fDepositAmountTotal
		{
			get { return (double)fields[FDEPOSITAMOUNTTOTAL]; }
			set { fields[FDEPOSITAMOUNTTOTAL] = value; }
		}

		public double fDepositAmountUnallocated
		{
			get { return (double)fields[FDEPOSITAMOUNTUNALLOCATED]; }
			set { fields[FDEPOSITAMOUNTUNALLOCATED] = value; }
		}

		public double fDepositAmountNew
		{
			get { return (double)fields[FDEPOSITAMOUNTNEW]; }
			set { fields[FDEPOSITAMOUNTNEW] = value; }
		}

		public double fDepositAmountTotalForeign
		{
			get { return (double)fields[FDEPOSITAMOUNTTOTALFOREIGN]; }
			set { fields[FDEPOSITAMOUNTTOTALFOREIGN] = value; }
		}

		public double fDepositAmountUnallocatedForeign
		{
			get { return (double)fields[FDEPOSITAMOUNTUNALLOCATEDFOREIGN]; }
			set { fields[FDEPOSITAMOUNTUNALLOCATEDFOREIGN] = value; }
		}

		public double fRefundAmountForeign
		{
			get { return (double)fields[FREFUNDAMOUNTFOREIGN]; }
			set { fields[FREFUNDAMOUNTFOREIGN] = value; }
		}

		public DateTime KeepAsideCollectionDate
		{
			get {
				// Same DBNull-to-NullDate mapping as InvDate.
				if (fields[KEEPASIDECOLLECTIONDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[KEEPASIDECOLLECTIONDATE];
			}
			set { fields[KEEPASIDECOLLECTIONDATE] = value; }
		}

		public DateTime KeepAsideExpiryDate
		{
			get {
				// Same DBNull-to-NullDate mapping as InvDate.
				if (fields[KEEPASIDEEXPIRYDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[KEEPASIDEEXPIRYDATE];
			}
			set { fields[KEEPASIDEEXPIRYDATE] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string cContact
		{
			get { return (string)fields[CCONTACT]; }
			set
			{
                // 50-character cap; null becomes empty.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cContact' in table 'InvNum' accepts a maximum character length of 50.");
                fields[CCONTACT] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 25 characters (2 bytes per character)
		/// </summary>
		public string cTelephone
		{
			get { return (string)fields[CTELEPHONE]; }
			set
			{
                // 25-character cap: a 25-character value passes and 26 characters throw.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 25)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cTelephone' in table 'InvNum' accepts a maximum character length of 25.");
                fields[CTELEPHONE] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 25 characters (2 bytes per character)
		/// </summary>
		public string cFax
		{
			get { return (string)fields[CFAX]; }
			set
			{
                // 25-character cap, the same as cTelephone.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 25)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cFax' in table 'InvNum' accepts a maximum character length of 25.");
                fields[CFAX] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 60 characters (2 bytes per character)
		/// </summary>
		public string cEmail
		{
			get { return (string)fields[CEMAIL]; }
			set
			{
                // 60-character cap; only the length is checked, not the content.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 60)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cEmail' in table 'InvNum' accepts a maximum character length of 60.");
                fields[CEMAIL] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 25 characters (2 bytes per character)
		/// </summary>
		public string cCellular
		{
			get { return (string)fields[CCELLULAR]; }
			set
			{
                // 25-character cap, the same as cTelephone.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 25)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cCellular' in table 'InvNum' accepts a maximum character length of 25.");
                fields[CCELLULAR] = value;
			}
		}

		public byte[] imgOrderSignature
		{
			// Returns the stored array itself, since a cast does not copy it, so writing into the
			// returned bytes changes the value held in fields without a setter call.
			get { return (byte[])fields[IMGORDERSIGNATURE]; }
			// Unlike the string setters, this one has no null or length check, so null can be
			// stored and the getter will then return null.
			set { fields[IMGORDERSIGNATURE] = value; }
		}

		public int iInsuranceState
		{
			get { return (int)fields[IINSURANCESTATE]; }
			set { fields[IINSURANCESTATE] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string cAuthorisedBy
		{
			get { return (string)fields[CAUTHORISEDBY]; }
			set
			{
                // 50-character cap; null becomes empty.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cAuthorisedBy' in table 'InvNum' accepts a maximum character length of 50.");
                fields[CAUTHORISEDBY] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string cClaimNumber
		{
			get { return (string)fields[CCLAIMNUMBER]; }
			set
			{
                // 40-character cap.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cClaimNumber' in table 'InvNum' accepts a maximum character length of 40.");
                fields[CCLAIMNUMBER] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 40 characters (2 bytes per character)
		/// </summary>
		public string cPolicyNumber
		{
			get { return (string)fields[CPOLICYNUMBER]; }
			set
			{
                // 40-character cap, the same as cClaimNumber.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 40)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cPolicyNumber' in table 'InvNum' accepts a maximum character length of 40.");
                fields[CPOLICYNUMBER] = value;
			}
		}

		public DateTime dIncidentDate
		{
			get {
				// Same DBNull-to-NullDate mapping as InvDate.
				if (fields[DINCIDENTDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[DINCIDENTDATE];
			}
			set { fields[DINCIDENTDATE] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 150 characters (2 bytes per character)
		/// </summary>
		public string cExcessAccName
		{
			get { return (string)fields[CEXCESSACCNAME]; }
			set
			{
                // 150-character cap, the same as cAccountName.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 150)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cExcessAccName' in table 'InvNum' accepts a maximum character length of 150.");
                fields[CEXCESSACCNAME] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string cExcessAccCont1
		{
			get { return (string)fields[CEXCESSACCCONT1]; }
			set
			{
                // 50-character cap.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cExcessAccCont1' in table 'InvNum' accepts a maximum character length of 50.");
                fields[CEXCESSACCCONT1] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string cExcessAccCont2
		{
			get { return (string)fields[CEXCESSACCCONT2]; }
			set
			{
                // 50-character cap, the same as cExcessAccCont1.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cExcessAccCont2' in table 'InvNum' accepts a maximum character length of 50.");
                fields[CEXCESSACCCONT2] = value;
			}
		}

		public double fExcessAmt
		{
			get { return (double)fields[FEXCESSAMT]; }
			set { fields[FEXCESSAMT] = value; }
		}

		public double fExcessPct
		{
			// Stored as entered; this class does no conversion between this value and fExcessAmt.
			get { return (double)fields[FEXCESSPCT]; }
			set { fields[FEXCESSPCT] = value; }
		}

		public double fExcessExclusive
		{
			get { return (double)fields[FEXCESSEXCLUSIVE]; }
			set { fields[FEXCESSEXCLUSIVE] = value; }
		}

		public double fExcessInclusive
		{
			get { return (double)fields[FEXCESSINCLUSIVE]; }
			set { fields[FEXCESSINCLUSIVE] = value; }
		}

		public double fExcessTax
		{
			get { return (double)fields[FEXCESSTAX]; }
			set { fields[FEXCESSTAX] = value; }
		}

		public double fAddChargeExclusive
		{
			get { return (double)fields[FADDCHARGEEXCLUSIVE]; }
			set { fields[FADDCHARGEEXCLUSIVE] = value; }
		}

		public double fAddChargeTax
		{
			get { return (double)fields[FADDCHARGETAX]; }
			set { fields[FADDCHARGETAX] = value; }
		}

		public double fAddChargeInclusive
		{
			get { return (double)fields[FADDCHARGEINCLUSIVE]; }
			set { fields[FADDCHARGEINCLUSIVE] = value; }
		}

		public double fAddChargeExclusiveForeign
		{
			get { return (double)fields[FADDCHARGEEXCLUSIVEFOREIGN]; }
			set { fields[FADDCHARGEEXCLUSIVEFOREIGN] = value; }
		}

		public double fAddChargeTaxForeign
		{
			get { return (double)fields[FADDCHARGETAXFOREIGN]; }
			set { fields[FADDCHARGETAXFOREIGN] = value; }
		}

		public double fAddChargeInclusiveForeign
		{
			get { return (double)fields[FADDCHARGEINCLUSIVEFOREIGN]; }
			set { fields[FADDCHARGEINCLUSIVEFOREIGN] = value; }
		}

		public double fOrdAddChargeExclusive
		{
			get { return (double)fields[FORDADDCHARGEEXCLUSIVE]; }
			set { fields[FORDADDCHARGEEXCLUSIVE] = value; }
		}

		public double fOrdAddChargeTax
		{
			get { return (double)fields[FORDADDCHARGETAX]; }
			set { fields[FORDADDCHARGETAX] = value; }
		}

		public double fOrdAddChargeInclusive
		{
			get { return (double)fields[FORDADDCHARGEINCLUSIVE]; }
			set { fields[FORDADDCHARGEINCLUSIVE] = value; }
		}

		public double fOrdAddChargeExclusiveForeign
		{
			get { return (double)fields[FORDADDCHARGEEXCLUSIVEFOREIGN]; }
			set { fields[FORDADDCHARGEEXCLUSIVEFOREIGN] = value; }
		}

		public double fOrdAddChargeTaxForeign
		{
			get { return (double)fields[FORDADDCHARGETAXFOREIGN]; }
			set { fields[FORDADDCHARGETAXFOREIGN] = value; }
		}

		public double fOrdAddChargeInclusiveForeign
		{
			get { return (double)fields[FORDADDCHARGEINCLUSIVEFOREIGN]; }
			set { fields[FORDADDCHARGEINCLUSIVEFOREIGN] = value; }
		}

		public long iInvoiceSplitDocID
		{
			// Long id read with Convert.ToInt64.
			get { return Convert.ToInt64(fields[IINVOICESPLITDOCID]); }
			set { fields[IINVOICESPLITDOCID] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string cGIVNumber
		{
			get { return (string)fields[CGIVNUMBER]; }
			set
			{
                // 50-character cap; null becomes empty.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cGIVNumber' in table 'InvNum' accepts a maximum character length of 50.");
                fields[CGIVNUMBER] = value;
			}
		}

		public bool bIsDCOrder
		{
			get { return (bool)fields[BISDCORDER]; }
			set { fields[BISDCORDER] = value; }
		}

		public int iDCBranchID
		{
			get { return (int)fields[IDCBRANCHID]; }
			set { fields[IDCBRANCHID] = value; }
		}

		public int iSalesBranchID
		{
			get { return (int)fields[ISALESBRANCHID]; }
			set { fields[ISALESBRANCHID] = value; }
		}

		public int InvNum_iBranchID
		{
			// This is the column named in branchIDFieldName, and unlike the other InvNum_ audit
			// properties it has a setter.
			get { return (int)fields[INVNUM_IBRANCHID]; }
			set { fields[INVNUM_IBRANCHID] = value; }
		}

		public DateTime InvNum_dCreatedDate
		{
			get {
				// Getter only. On a new record it returns Defaults.NullDate from the constructor's
				// declaration, and this class gives callers no way to change it.
				if (fields[INVNUM_DCREATEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[INVNUM_DCREATEDDATE];
			}
			//Read only field
		}

		public DateTime InvNum_dModifiedDate
		{
			get {
				// Getter only, with the same DBNull-to-NullDate mapping as the other dates.
				if (fields[INVNUM_DMODIFIEDDATE] == DBNull.Value)
				{
					return Defaults.NullDate;
				}
				return (DateTime)fields[INVNUM_DMODIFIEDDATE];
			}
			//Read only field
		}

		public int InvNum_iCreatedBranchID
		{
			// Int audit fields are getter only; a new record reports 0 from its declaration.
			get { return (int)fields[INVNUM_ICREATEDBRANCHID]; }
			//Read only field
		}

		public int InvNum_iModifiedBranchID
		{
			// Getter only; reports 0 on a new record.
			get { return (int)fields[INVNUM_IMODIFIEDBRANCHID]; }
			//Read only field
		}

		public int InvNum_iCreatedAgentID
		{
			// Getter only; reports 0 on a new record.
			get { return (int)fields[INVNUM_ICREATEDAGENTID]; }
			//Read only field
		}

		public int InvNum_iModifiedAgentID
		{
			// Getter only; reports 0 on a new record.
			get { return (int)fields[INVNUM_IMODIFIEDAGENTID]; }
			//Read only field
		}

		public int iCancellationReasonID
		{
			get { return (int)fields[ICANCELLATIONREASONID]; }
			set { fields[ICANCELLATIONREASONID] = value; }
		}

		public bool bIDFProccessed
		{
			get { return (bool)fields[BIDFPROCCESSED]; }
			set { fields[BIDFPROCCESSED] = value; }
		}

		public bool bSBSI
		{
			get { return (bool)fields[BSBSI]; }
			set { fields[BSBSI] = value; }
		}

		public int iImportDeclarationID
		{
			get { return (int)fields[IIMPORTDECLARATIONID]; }
			set { fields[IIMPORTDECLARATIONID] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 20 characters (2 bytes per character)
		/// </summary>
		public string cPermitNumber
		{
			get { return (string)fields[CPERMITNUMBER]; }
			set
			{
                // 20-character cap, the smallest in this class: 20 characters pass and 21 throw.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 20)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cPermitNumber' in table 'InvNum' accepts a maximum character length of 20.");
                fields[CPERMITNUMBER] = value;
			}
		}

		public int iStateID
		{
			get { return (int)fields[ISTATEID]; }
			set { fields[ISTATEID] = value; }
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string cDPOrdServiceTaskNo
		{
			get { return (string)fields[CDPORDSERVICETASKNO]; }
			set
			{
                // 50-character cap; null becomes empty.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDPOrdServiceTaskNo' in table 'InvNum' accepts a maximum character length of 50.");
                fields[CDPORDSERVICETASKNO] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string cDSOrdServiceTaskNo
		{
			get { return (string)fields[CDSORDSERVICETASKNO]; }
			set
			{
                // 50-character cap.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDSOrdServiceTaskNo' in table 'InvNum' accepts a maximum character length of 50.");
                fields[CDSORDSERVICETASKNO] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string cDCrnServiceTaskNo
		{
			get { return (string)fields[CDCRNSERVICETASKNO]; }
			set
			{
                // 50-character cap.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDCrnServiceTaskNo' in table 'InvNum' accepts a maximum character length of 50.");
                fields[CDCRNSERVICETASKNO] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 50 characters (2 bytes per character)
		/// </summary>
		public string cDSMExtOrderNum
		{
			get { return (string)fields[CDSMEXTORDERNUM]; }
			set
			{
                // 50-character cap.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 50)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cDSMExtOrderNum' in table 'InvNum' accepts a maximum character length of 50.");
                fields[CDSMEXTORDERNUM] = value;
			}
		}

		/// <summary>
		/// SQL data type: 'nvarchar', 200 characters (2 bytes per character)
		/// </summary>
		public string cHash
		{
			get { return (string)fields[CHASH]; }
			set
			{
                // 200-character cap: a 200-character value is stored and 201 characters throw.
                if (value == null)
                    value = string.Empty;
                else if (value.Length > 200)
                    throw new EvolutionDatabaseException(@"Property value could not be set. Database field 'cHash' in table 'InvNum' accepts a maximum character length of 200.");
                fields[CHASH] = value;
			}
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Duplicates the record wrapper object.
		/// </summary>
		/// <returns>A new <see cref="DBInvNum"/></returns>
		public override object Clone()
		{
			// MemberwiseClone copies every field reference, so right after this line both records
			// share one fieldManager. Replacing it with fieldManager.Clone() gives the copy a
			// manager of its own.
			DBInvNum newRecord = MemberwiseClone() as DBInvNum;
			#region Clone FieldCollectionManagers
			newRecord.fieldManager = (FieldCollectionManager)fieldManager.Clone();
			// Runs on the copy after the replacement, so whatever mapFieldManager sets up from
			// fieldManager comes from the copy's manager rather than the original's.
			newRecord.mapFieldManager();
			#endregion

			// The return type is object, so callers cast the result back to DBInvNum.
			return newRecord;
		}

		#endregion
	}
}
