/*
 * Maps one row of the InvNum table to an object and moves it between that object and SQL Server.
 * The constructor declares each column with a typed default in the inherited field manager. The
 * properties then read and write those named values, check maximum string lengths, and turn
 * database nulls into Defaults.NullDate for dates. Get, GetRecord, GetID and List build SELECT
 * text from caller fragments, while Insert, Update and both Delete methods build parameterised
 * statements from the base class field collections. Commands join DatabaseContext.DBTransaction
 * when one is set, so callers get atomic writes by starting that transaction before calling in.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;

namespace SyreTra.Internal.Database
{
  /// <summary>
  /// Row values are held in the base class collections that this class indexes (fields,
  /// readOnlyFields, writableFields, modifiedFields, rawFields). This class only declares the
  /// columns, exposes typed properties over them and writes the SQL that moves them, so its
  /// behaviour depends on what those collections return.
  /// </summary>
  internal class DBInvNum : RecordWrapperBase, ICacheable
	{
		/// <summary>
		/// The constructor hands this to the base class as tableName, but every SQL string below
		/// names [InvNum] literally. Renaming the table means changing both places.
		/// </summary>
		public const string TABLENAME = "InvNum";
		/// <summary>
		/// This is the key column. Get(long), Update and Delete(long) spell the same name as the
		/// literal "AutoIndex" rather than using this constant, so a rename must touch those
		/// strings too.
		/// </summary>
		public const string AUTOINDEX = "AutoIndex";
		/// <summary>
		/// Each constant is the key the properties use to index fields and the name the constructor
		/// declares. Insert, Update and Delete splice field names straight into SQL, so each
		/// constant must match its column's spelling exactly.
		/// </summary>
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
		/// The constructor passes this name to the base class as branchIDFieldName.
		/// InvNum_iBranchID is also the only InvNum_ prefixed column whose property has a setter.
		/// </summary>
		public const string INVNUM_IBRANCHID = "InvNum_iBranchID";
		/// <summary>
		/// The properties for this column and the five after it are get-only, so code outside this
		/// class cannot assign these values through the typed API.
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
		public const string CHASH = "cHash";

		/// <summary>
		/// Builds an empty record. Strings default to String.Empty, numbers to zero, flags to
		/// false, dates to Defaults.NullDate and the signature to an empty byte array. A record
		/// created here has no AutoIndex of its own until Insert writes one back or Get loads a
		/// row.
		/// </summary>
		public DBInvNum()
		{
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvNum");

			// Construct MetaFields
			fieldManager.Declare(AUTOINDEX, 0L);
			// The literal's type decides the boxed type stored for the field. DocType gets int 0,
			// and its getter unboxes with (Int32), so declaring it as 0L or 0.0 would make that
			// cast throw InvalidCastException. Keep each default's type in step with its property.
			fieldManager.Declare(DOCTYPE, 0);
			fieldManager.Declare(DOCVERSION, 0);
			fieldManager.Declare(DOCSTATE, 0);
			fieldManager.Declare(DOCFLAG, 0);
			// The long-valued ID columns are declared with 0L, and their getters read them through
			// Convert.ToInt64. That conversion accepts any boxed integer type, unlike the exact
			// unboxing used for int, double and bool fields.
			fieldManager.Declare(ORIGDOCID, 0L);
			fieldManager.Declare(INVNUMBER, String.Empty);
			fieldManager.Declare(GRVNUMBER, String.Empty);
			fieldManager.Declare(GRVID, 0L);
			fieldManager.Declare(ACCOUNTID, 0);
			fieldManager.Declare(DESCRIPTION, String.Empty);
			// Dates start as Defaults.NullDate rather than a real date. Insert and Update send
			// that value to the database as DBNull, and the date getters turn a stored DBNull back
			// into NullDate, so NullDate is how this class represents a missing date.
			fieldManager.Declare(INVDATE, Defaults.NullDate);
			fieldManager.Declare(ORDERDATE, Defaults.NullDate);
			fieldManager.Declare(DUEDATE, Defaults.NullDate);
			fieldManager.Declare(DELIVERYDATE, Defaults.NullDate);
			fieldManager.Declare(TAXINCLUSIVE, false);
			fieldManager.Declare(EMAIL_SENT, 0);
			fieldManager.Declare(ADDRESS1, String.Empty);
			fieldManager.Declare(ADDRESS2, String.Empty);
			fieldManager.Declare(ADDRESS3, String.Empty);
			fieldManager.Declare(ADDRESS4, String.Empty);
			fieldManager.Declare(ADDRESS5, String.Empty);
			fieldManager.Declare(ADDRESS6, String.Empty);
			fieldManager.Declare(PADDRESS1, String.Empty);
			fieldManager.Declare(PADDRESS2, String.Empty);
			fieldManager.Declare(PADDRESS3, String.Empty);
			fieldManager.Declare(PADDRESS4, String.Empty);
			fieldManager.Declare(PADDRESS5, String.Empty);
			fieldManager.Declare(PADDRESS6, String.Empty);
			fieldManager.Declare(DELMETHODID, 0);
			fieldManager.Declare(DOCREPID, 0);
			fieldManager.Declare(ORDERNUM, String.Empty);
			fieldManager.Declare(DELIVERYNOTE, String.Empty);
			// Money and rate fields start as the double 0.0, matching the (Double) unbox in their
			// getters. An integer literal 0 here would box as int and break those reads.
			fieldManager.Declare(INVDISC, 0.0);
			fieldManager.Declare(INVDISCREASONID, 0);
			fieldManager.Declare(MESSAGE1, String.Empty);
			fieldManager.Declare(MESSAGE2, String.Empty);
			fieldManager.Declare(MESSAGE3, String.Empty);
			fieldManager.Declare(PROJECTID, 0);
			fieldManager.Declare(TILLID, 0);
			fieldManager.Declare(POSAMNTTENDERED, 0.0);
			fieldManager.Declare(POSCHANGE, 0.0);
			fieldManager.Declare(GRVSPLITFIXEDCOST, false);
			fieldManager.Declare(GRVSPLITFIXEDAMNT, 0.0);
			fieldManager.Declare(ORDERSTATUSID, 0);
			fieldManager.Declare(ORDERPRIORITYID, 0);
			fieldManager.Declare(EXTORDERNUM, String.Empty);
			fieldManager.Declare(FOREIGNCURRENCYID, 0);
			fieldManager.Declare(INVDISCAMNT, 0.0);
			fieldManager.Declare(INVDISCAMNTEX, 0.0);
			fieldManager.Declare(INVTOTEXCLDEX, 0.0);
			fieldManager.Declare(INVTOTTAXDEX, 0.0);
			fieldManager.Declare(INVTOTINCLDEX, 0.0);
			fieldManager.Declare(INVTOTEXCL, 0.0);
			fieldManager.Declare(INVTOTTAX, 0.0);
			fieldManager.Declare(INVTOTINCL, 0.0);
			fieldManager.Declare(ORDDISCAMNT, 0.0);
			fieldManager.Declare(ORDDISCAMNTEX, 0.0);
			fieldManager.Declare(ORDTOTEXCLDEX, 0.0);
			fieldManager.Declare(ORDTOTTAXDEX, 0.0);
			fieldManager.Declare(ORDTOTINCLDEX, 0.0);
			fieldManager.Declare(ORDTOTEXCL, 0.0);
			fieldManager.Declare(ORDTOTTAX, 0.0);
			fieldManager.Declare(ORDTOTINCL, 0.0);
			fieldManager.Declare(BUSEFIXEDPRICES, false);
			fieldManager.Declare(IDOCPRINTED, 0);
			fieldManager.Declare(IINVNUMAGENTID, 0);
			fieldManager.Declare(FEXCHANGERATE, 0.0);
			fieldManager.Declare(FGRVSPLITFIXEDAMNTFOREIGN, 0.0);
			fieldManager.Declare(FINVDISCAMNTFOREIGN, 0.0);
			fieldManager.Declare(FINVDISCAMNTEXFOREIGN, 0.0);
			fieldManager.Declare(FINVTOTEXCLDEXFOREIGN, 0.0);
			fieldManager.Declare(FINVTOTTAXDEXFOREIGN, 0.0);
			fieldManager.Declare(FINVTOTINCLDEXFOREIGN, 0.0);
			fieldManager.Declare(FINVTOTEXCLFOREIGN, 0.0);
			fieldManager.Declare(FINVTOTTAXFOREIGN, 0.0);
			fieldManager.Declare(FINVTOTINCLFOREIGN, 0.0);
			fieldManager.Declare(FORDDISCAMNTFOREIGN, 0.0);
			fieldManager.Declare(FORDDISCAMNTEXFOREIGN, 0.0);
			fieldManager.Declare(FORDTOTEXCLDEXFOREIGN, 0.0);
			fieldManager.Declare(FORDTOTTAXDEXFOREIGN, 0.0);
			fieldManager.Declare(FORDTOTINCLDEXFOREIGN, 0.0);
			fieldManager.Declare(FORDTOTEXCLFOREIGN, 0.0);
			fieldManager.Declare(FORDTOTTAXFOREIGN, 0.0);
			fieldManager.Declare(FORDTOTINCLFOREIGN, 0.0);
			fieldManager.Declare(CTAXNUMBER, String.Empty);
			fieldManager.Declare(CACCOUNTNAME, String.Empty);
			fieldManager.Declare(IPROSPECTID, 0);
			fieldManager.Declare(IOPPORTUNITYID, 0);
			fieldManager.Declare(INVTOTROUNDING, 0.0);
			fieldManager.Declare(ORDTOTROUNDING, 0.0);
			fieldManager.Declare(FINVTOTFOREIGNROUNDING, 0.0);
			fieldManager.Declare(FORDTOTFOREIGNROUNDING, 0.0);
			fieldManager.Declare(BINVROUNDING, false);
			fieldManager.Declare(IINVSETTLEMENTTERMSID, 0);
			fieldManager.Declare(CSETTLEMENTTERMINVMSG, String.Empty);
			fieldManager.Declare(IORDERCANCELREASONID, 0);
			fieldManager.Declare(ILINKEDDOCID, 0L);
			fieldManager.Declare(BLINKEDTEMPLATE, false);
			fieldManager.Declare(INVTOTINCLEXROUNDING, 0.0);
			fieldManager.Declare(ORDTOTINCLEXROUNDING, 0.0);
			fieldManager.Declare(FINVTOTINCLFOREIGNEXROUNDING, 0.0);
			fieldManager.Declare(FORDTOTINCLFOREIGNEXROUNDING, 0.0);
			fieldManager.Declare(IEUNOTCID, 0);
			fieldManager.Declare(IPOAUTHSTATUS, 0);
			fieldManager.Declare(IPOINCIDENTID, 0);
			fieldManager.Declare(ISUPERVISORID, 0);
			fieldManager.Declare(IMERGEDDOCID, 0L);
			fieldManager.Declare(IDOCEMAILED, 0);
			fieldManager.Declare(FDEPOSITAMOUNTFOREIGN, 0.0);
			fieldManager.Declare(FREFUNDAMOUNT, 0.0);
			fieldManager.Declare(BTAXPERLINE, false);
			fieldManager.Declare(FDEPOSITAMOUNTTOTAL, 0.0);
			fieldManager.Declare(FDEPOSITAMOUNTUNALLOCATED, 0.0);
			fieldManager.Declare(FDEPOSITAMOUNTNEW, 0.0);
			fieldManager.Declare(FDEPOSITAMOUNTTOTALFOREIGN, 0.0);
			fieldManager.Declare(FDEPOSITAMOUNTUNALLOCATEDFOREIGN, 0.0);
			fieldManager.Declare(FREFUNDAMOUNTFOREIGN, 0.0);
			fieldManager.Declare(KEEPASIDECOLLECTIONDATE, Defaults.NullDate);
			fieldManager.Declare(KEEPASIDEEXPIRYDATE, Defaults.NullDate);
			fieldManager.Declare(CCONTACT, String.Empty);
			fieldManager.Declare(CTELEPHONE, String.Empty);
			fieldManager.Declare(CFAX, String.Empty);
			fieldManager.Declare(CEMAIL, String.Empty);
			fieldManager.Declare(CCELLULAR, String.Empty);
			// An empty array rather than null is declared, so a fresh record's imgOrderSignature
			// getter returns a zero-length array that callers can read without a null check.
			fieldManager.Declare(IMGORDERSIGNATURE, new byte[0]);
			fieldManager.Declare(IINSURANCESTATE, 0);
			fieldManager.Declare(CAUTHORISEDBY, String.Empty);
			fieldManager.Declare(CCLAIMNUMBER, String.Empty);
			fieldManager.Declare(CPOLICYNUMBER, String.Empty);
			fieldManager.Declare(DINCIDENTDATE, Defaults.NullDate);
			fieldManager.Declare(CEXCESSACCNAME, String.Empty);
			fieldManager.Declare(CEXCESSACCCONT1, String.Empty);
			fieldManager.Declare(CEXCESSACCCONT2, String.Empty);
			fieldManager.Declare(FEXCESSAMT, 0.0);
			fieldManager.Declare(FEXCESSPCT, 0.0);
			fieldManager.Declare(FEXCESSEXCLUSIVE, 0.0);
			fieldManager.Declare(FEXCESSINCLUSIVE, 0.0);
			fieldManager.Declare(FEXCESSTAX, 0.0);
			fieldManager.Declare(FADDCHARGEEXCLUSIVE, 0.0);
			fieldManager.Declare(FADDCHARGETAX, 0.0);
			fieldManager.Declare(FADDCHARGEINCLUSIVE, 0.0);
			fieldManager.Declare(FADDCHARGEEXCLUSIVEFOREIGN, 0.0);
			fieldManager.Declare(FADDCHARGETAXFOREIGN, 0.0);
			fieldManager.Declare(FADDCHARGEINCLUSIVEFOREIGN, 0.0);
			fieldManager.Declare(FORDADDCHARGEEXCLUSIVE, 0.0);
			fieldManager.Declare(FORDADDCHARGETAX, 0.0);
			fieldManager.Declare(FORDADDCHARGEINCLUSIVE, 0.0);
			fieldManager.Declare(FORDADDCHARGEEXCLUSIVEFOREIGN, 0.0);
			fieldManager.Declare(FORDADDCHARGETAXFOREIGN, 0.0);
			fieldManager.Declare(FORDADDCHARGEINCLUSIVEFOREIGN, 0.0);
			fieldManager.Declare(IINVOICESPLITDOCID, 0L);
			fieldManager.Declare(CGIVNUMBER, String.Empty);
			fieldManager.Declare(BISDCORDER, false);
			fieldManager.Declare(IDCBRANCHID, 0);
			fieldManager.Declare(ISALESBRANCHID, 0);
			fieldManager.Declare(INVNUM_IBRANCHID, 0);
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
			fieldManager.Declare(CPERMITNUMBER, String.Empty);
			fieldManager.Declare(ISTATEID, 0);
			fieldManager.Declare(CDPORDSERVICETASKNO, String.Empty);
			fieldManager.Declare(CDSORDSERVICETASKNO, String.Empty);
			fieldManager.Declare(CDCRNSERVICETASKNO, String.Empty);
			fieldManager.Declare(CDSMEXTORDERNUM, String.Empty);
			fieldManager.Declare(CHASH, String.Empty);
			// AutoIndex is declared a second time, after all other columns, with a third argument
			// of true. The AutoIndex property reads and writes it through readOnlyFields instead
			// of fields, and Delete() takes its WHERE columns from readOnlyFields.
			fieldManager.Declare(AUTOINDEX, 0L, true);

			// Map MetaFields
			tableName = TABLENAME;
			// Only the table and branch column names are given to the base class; no other mapping
			// is set up in this constructor.
			branchIDFieldName = INVNUM_IBRANCHID;
		}

		/// <summary>
		/// Gets an instance of this class with values filled in from the record with the specified key.
		/// </summary>
		/// <param name="autoIndex">The primary key of the record to be retrieved.</param>
		public static DBInvNum GetRecord(long autoIndex)
		{
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Creating InvNum from PK");

			// Zero, the AutoIndex default of an unsaved record, is rejected before any connection
			// is touched. A negative key is not rejected here; it reaches Get, which throws only
			// if no row matches.
			if (autoIndex == 0)
				throw new EvolutionDatabaseException("Cannot instantiate InvNum with autoIndex == 0");

			// Loading goes through the instance Get, so the not-found exception, connection
			// opening and transaction rules of Get(string) apply unchanged.
			DBInvNum o = new DBInvNum();
			o.Get(autoIndex);
			return o;
		}

		/// <summary>
		/// Retrieves the record with the specified primary key from the database.
		/// </summary>
		/// <param name="autoIndex">The primary key of the record to be retrieved.</param>
		public override void Get(long autoIndex)
		{
      // Turns the key into a criteria fragment. For autoIndex 1234 the fragment is "AutoIndex =
      // 1234" surrounded by newlines and tabs, which Get(string) appends after "where ". Because
      // the value is a long, it can only render as digits with an optional minus sign.
      string     c = null;

      c = String.Format(
        @"
				AutoIndex = {0} 
			", (Object) autoIndex);

      // Delegates to the string overload, so this method loads by key in exactly the same way as a
      // caller-written criteria would.
      this.Get(c);
		}


		/// <summary>
		/// Loads the first row matching a raw WHERE fragment into this instance by passing the
		/// reader to readFields. The fragment is concatenated into the SQL text as-is, so it must
		/// be complete, valid T-SQL with any string literals already quoted.
		/// </summary>
		public override void Get(string criteria)
		{
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting InvNum");

			SqlConnection   c = dbConn;
			// "top 1" has no ORDER BY. When several rows match the criteria, which one is loaded
			// is left to the server, so callers wanting a specific row must make the criteria
			// unique.
			SqlCommand      d = new SqlCommand("select top 1 * from [InvNum] where ", c);
      d.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

      // Null or empty criteria are rejected before any SQL runs. Without this check the command
      // text would end in a bare "where ".
      if (String.IsNullOrEmpty(criteria))
        throw new EvolutionException("Cannot retrieve InvNum record without criteria");

      d.CommandText += criteria;
			// SqlCommand accepts a null connection when it is constructed, so this check still
			// catches an uninitialised connection before anything executes.
			if (c == null)
        throw new EvolutionDatabaseException("Record (InvNum) cannot be retrieved: database connection has not been initialised.");
			// Only a Closed connection is opened here, and this method does not close it. The
			// connection stays open after the call, for later commands on the same object.
			if (c.State == ConnectionState.Closed)
        c.Open();
			// When the connection has a pending local transaction, SqlClient refuses to run a
			// command whose Transaction is not set to it. Attaching DatabaseContext.DBTransaction
			// here keeps the read inside that transaction and lets it see the transaction's
			// uncommitted changes.
			if (DatabaseContext.DBTransaction != null)
        d.Transaction = DatabaseContext.DBTransaction;

			// CommandBehavior.SingleRow tells the provider that only the first row is needed,
			// which matches the "top 1" already in the text.
			SqlDataReader dr = d.ExecuteReader(CommandBehavior.SingleRow);
			// HasRows is tested before the try block, so the reader is closed by hand here before
			// throwing. The message uses the trimmed criteria: the fragment built by Get(long) for
			// key 7 appears as "AutoIndex = 7" without its padding.
			if (!dr.HasRows)
			{
        dr.Close();
				throw new EvolutionDatabaseException("InvNum record with '{0}' was not found.", criteria.Trim());
			}

			try
			{
				// Read moves the reader onto the single row, and readFields is then handed the
				// reader positioned there.
				dr.Read();
				readFields(dr);
			}
			finally
			{
				// The finally block closes the reader even if readFields throws. By default a
				// SqlConnection allows only one open reader, so a leaked reader would block the
				// next command on this connection.
				dr.Close();
			}
		}

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these data-access methods instead of into
    /// them during stepping.
    /// </summary>
    [DebuggerStepThrough]
    public static long GetID(string criteria)
    {
      // Passes empty joins and order, so only a WHERE clause is added. An empty criteria adds no
      // WHERE at all and returns the key of whichever row the server yields first.
      return GetID(String.Empty, criteria, String.Empty);
    }

    /// <summary>
    /// Returns the AutoIndex of the first row matched by caller-written joins, filters and order,
    /// or -1 when none matches. No instance is created and no fields are loaded.
    /// </summary>
    [DebuggerStepThrough]
    public static long GetID(string joins, string filters, string order)
    {
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Getting ID from InvNum");

      SqlConnection c = dbConn;
      // The alias "core" lets joins and filters name InvNum columns as core.Column. With joins "",
      // filters "DocType = 4" and order "AutoIndex desc", the text becomes "select top 1 AutoIndex
      // from [InvNum] core  where DocType = 4 order by AutoIndex desc". Filters and order must be
      // non-null because .Length is read on them, so pass String.Empty to omit a clause; a null
      // joins concatenates as empty text.
      SqlCommand d = new SqlCommand
        (
          "select top 1 AutoIndex from [InvNum] core " + joins +
          (filters.Length > 0 ? " where " + filters : String.Empty) +
          (order.Length > 0 ? " order by " + order : String.Empty),
          c
        );
      d.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

      // The command is built before this check. That is harmless, since nothing runs until
      // ExecuteScalar.
      if (c == null)
        throw new EvolutionDatabaseException("Record cannot be retrieved: database connection has not been initialised.");

      object o = null;
      if (c.State == ConnectionState.Closed)
        c.Open();
      if (DatabaseContext.DBTransaction != null)
        d.Transaction = DatabaseContext.DBTransaction;
      // ExecuteScalar returns null when the query yields no rows, which becomes the -1 sentinel.
      // Real keys come back boxed by the provider, and Convert.ToInt64 accepts int, bigint or
      // decimal alike.
      o = d.ExecuteScalar();
      if (o == null)
        return -1;
      else
        return Convert.ToInt64(o);
    }

    /// <summary>
    /// Same as the three-argument List with no ORDER BY, so the row order is whatever the server
    /// returns.
    /// </summary>
    [DebuggerStepThrough]
    public static DataTable List(string joins, string filters)
    {
      return List(joins, filters, String.Empty);
    }

    /// <summary>
    /// Returns every matching row with all InvNum columns as a DataTable. Clauses are composed
    /// exactly as in GetID, but there is no "top 1", so all matches are loaded into memory at once.
    /// Filters and order must be non-null.
    /// </summary>
    [DebuggerStepThrough]
    public static DataTable List(string joins, string filters, string order)
    {
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Listing InvNum");

      SqlConnection c = dbConn;
      SqlCommand d = new SqlCommand
        (
          "select * from [InvNum] core " + joins +
          (filters.Length > 0 ? " where " + filters : String.Empty) +
          (order.Length > 0 ? " order by " + order : String.Empty),
          c
        );
      d.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
      // The connection is not opened explicitly here. SqlDataAdapter.Fill opens a closed
      // connection itself and closes it again afterwards, while an already open connection is left
      // open.
      SqlDataAdapter da = new SqlDataAdapter();
			DataTable   dt = new DataTable();

      da.SelectCommand = d;
      // The transaction is attached after the command is given to the adapter. What matters is
      // that this happens before Fill runs the command.
      if (DatabaseContext.DBTransaction != null)
        d.Transaction = DatabaseContext.DBTransaction;
      da.Fill(dt);
			return dt;
		}

    #region Read/Write Interface Implementations

    /// <summary>
    /// Writes the values of every name in writableFields as a new row, then stores the identity the
    /// server generated as this record's AutoIndex. Unlike Update it does not consult
    /// modifiedFields, so untouched defaults are sent as well.
    /// </summary>
    [DebuggerStepThrough]
		public void Insert()
		{
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Inserting into InvNum");

			SqlConnection	 c = dbConn;
			SqlCommand     d = new SqlCommand("", c);

      StringBuilder  sb = new StringBuilder();

      sb.Append("insert into [InvNum] (\n");

      bool first = true;
      // The column list and the values list below enumerate the same writableFields.FieldNames in
      // the same order, so column n always pairs with parameter @name n. For fields DocType and
      // InvNumber the text reads "insert into [InvNum] (\n\t DocType\n\t,InvNumber\n)\nvalues
      // (\n\t @DocType\n\t,@InvNumber\n)".
      foreach (string fieldName in writableFields.FieldNames)
      {
        if (first)
          sb.Append("\t ");
        else
          sb.Append("\t,");
        sb.Append(fieldName + "\n");
        first = false;
      }
      sb.Append(")\nvalues (\n");
      first = true;
      foreach (string fieldName in writableFields.FieldNames)
      {
        if (first)
          sb.Append("\t @");
        else
          sb.Append("\t,@");
        sb.Append(fieldName + "\n");
        first = false;
      }
      // scope_identity() returns the identity value created by this INSERT in the current scope.
      // Values generated by triggers on the table are not returned, so the key read back belongs
      // to the row just inserted.
      sb.Append(")\nselect scope_identity() ");

      d.CommandText = sb.ToString();
			foreach(string fieldName in writableFields.FieldNames)
			{
        // The "is DateTime" test comes first, so non-date values skip the unboxing cast. A date
        // still equal to Defaults.NullDate is sent as DBNull, so an InvDate never set is stored as
        // NULL rather than as that placeholder date.
        if (fields[fieldName] is DateTime && (DateTime) fields[fieldName] == Defaults.NullDate)
          d.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
        else
          d.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
			}

      // The connection checks run after the SQL text and parameters are built, so a missing
      // connection fails only at this point, before anything executes.
      if (c == null)
        throw new EvolutionDatabaseException("Record (InvNum) cannot be inserted: database connection has not been initialised.");
      if (c.State == ConnectionState.Closed)
        c.Open();
      if (DatabaseContext.DBTransaction != null)
        d.Transaction = DatabaseContext.DBTransaction;
      d.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
      // Unlike Update and Delete, Insert has no OutputSqlToStream branch and executes the command
      // in every case. scope_identity() arrives as a decimal, which Convert.ToInt64 narrows. The
      // key is written through rawFields, not through the AutoIndex property.
      rawFields[AUTOINDEX] = Convert.ToInt64(d.ExecuteScalar());
		}

    /// <summary>
    /// Sends only the fields in modifiedFields, matching the row by AutoIndex. Running Get first,
    /// or Insert, gives this object the key that the WHERE clause uses.
    /// </summary>
    [DebuggerStepThrough]
    public void Update()
		{
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Updating InvNum");

      // When nothing is modified, the method returns without building SQL, touching the connection
      // or throwing.
      if (this.modifiedFields.Count == 0)
        return;

			SqlConnection  c = DatabaseContext.DBConnection;
			SqlCommand     d = new SqlCommand("", c);

			StringBuilder  sb = new StringBuilder();

      sb.Append("update [InvNum] set\n");

			bool first = true;
			// For modified fields InvDisc and Message1 the text becomes "update [InvNum] set\n\t
			// InvDisc = @InvDisc\n\t,Message1 = @Message1\nwhere AutoIndex = @AutoIndex\n". Each
			// field name serves as both the column and the parameter name.
			foreach(string fieldName in modifiedFields.FieldNames)
			{
        if (first)
          sb.Append("\t ");
        else
          sb.Append("\t,");
        sb.Append(fieldName + " = @" + fieldName + "\n");
        first = false;
			}
      sb.Append("where ");
      sb.Append("AutoIndex = @AutoIndex\n");

      d.CommandText = sb.ToString();
			foreach(string fieldName in modifiedFields.FieldNames)
			{
        // The same NullDate-to-DBNull translation as in Insert, so clearing a date by setting it
        // to Defaults.NullDate writes NULL to the column.
        if (fields[fieldName] is DateTime && (DateTime) fields[fieldName] == Defaults.NullDate)
          d.Parameters.AddWithValue("@" + fieldName, DBNull.Value);
        else
          d.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
      }
      // The key parameter is read from fields under the literal "AutoIndex", not from
      // readOnlyFields where the AutoIndex property keeps it.
      d.Parameters.AddWithValue("@AutoIndex", fields["AutoIndex"]);

      if (DatabaseContext.DBTransaction != null)
        d.Transaction = DatabaseContext.DBTransaction;
      d.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
      if (c == null)
        throw new EvolutionDatabaseException("Record cannot be updated: database connection has not been initialised.");
      if (c.State == ConnectionState.Closed)
        c.Open();

      // When Defaults.OutputSqlToStream is set, the command is passed to
      // Defaults.AddCommandToStream instead of being executed, and the zero-row check is skipped.
      // Otherwise an update that matches no row raises an exception rather than passing silently.
      if (Defaults.OutputSqlToStream)
        Defaults.AddCommandToStream(d);
      else if (d.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

    [DebuggerStepThrough]
    public void Delete()
		{
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from InvNum");

      SqlConnection  c = dbConn;
      SqlCommand     d = new SqlCommand("", c);

      StringBuilder  sb = new StringBuilder();

      sb.Append("delete from [InvNum] where ");
      bool first = true;
      foreach(string fieldName in readOnlyFields.FieldNames)
      {
        if (!first)
          sb.Append("\n\t and ");
        sb.Append(fieldName + " = @" + fieldName + "\n");
        first = false;
      }

      d.CommandText = sb.ToString();
      // Parameters here are passed as stored. Unlike Insert and Update, there is no
      // NullDate-to-DBNull translation, and an equality with NULL would not match in SQL anyway.
      foreach(string fieldName in readOnlyFields.FieldNames)
      {
        d.Parameters.AddWithValue("@" + fieldName, fields[fieldName]);
      }
      if (c == null)
        throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
      if (c.State == ConnectionState.Closed)
        c.Open();
      if (DatabaseContext.DBTransaction != null)
        d.Transaction = DatabaseContext.DBTransaction;
      d.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

      // Follows the same stream-or-execute rule as Update: streamed commands skip the check, and
      // executed ones throw when no row was deleted.
      if (Defaults.OutputSqlToStream)
        Defaults.AddCommandToStream(d);
      else if (d.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

    /// <summary>
    /// Deletes by key without loading or creating an instance. Unlike GetRecord it does not reject
    /// 0; a key that matches no row throws after execution unless output is streamed.
    /// </summary>
    [DebuggerStepThrough]
    public static void Delete(long autoIndex)
		{
      Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Deleting from InvNum");

      SqlConnection c = dbConn;
      SqlCommand d    = new SqlCommand("", c);

      d.CommandText =
        @"delete from [InvNum] 
				where AutoIndex = @AutoIndex ";
      // The key is sent as a parameter, not formatted into the text, so the statement text is the
      // same for every key.
      d.Parameters.AddWithValue("@AutoIndex", autoIndex);

      if (c == null)
        throw new EvolutionDatabaseException("Record cannot be deleted: database connection has not been initialised.");
      if (c.State == ConnectionState.Closed)
        c.Open();
      if (DatabaseContext.DBTransaction != null)
        d.Transaction = DatabaseContext.DBTransaction;
      d.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

      if (Defaults.OutputSqlToStream)
        Defaults.AddCommandToStream(d);
      else if (d.ExecuteNonQuery() == 0)
			{
				throw new EvolutionDatabaseException("No records affected! The original record has probably been removed.");
			}
		}

		#endregion Read/Write Interface Implementations

		#region Properites

    // Fields
		public long AutoIndex
		{
			// The key lives in readOnlyFields, not fields. After Insert it has been written
			// through rawFields, and Convert.ToInt64 accepts whatever integer type ends up boxed
			// there.
			get { return Convert.ToInt64(readOnlyFields[AUTOINDEX]); }
      set { readOnlyFields[AUTOINDEX] = value; }
		}
		public int DocType
		{
			// (Int32) is an unboxing cast, so it succeeds only if the stored object is exactly a
			// boxed int. A boxed short, long or DBNull in this field would throw
			// InvalidCastException. The same holds for the other int, double and bool getters.
			get { return (Int32) fields[DOCTYPE]; }
			set { fields[DOCTYPE] = value; }
		}
		public int DocVersion
		{
			get { return (Int32) fields[DOCVERSION]; }
			set { fields[DOCVERSION] = value; }
		}
		public int DocState
		{
			get { return (Int32) fields[DOCSTATE]; }
			set { fields[DOCSTATE] = value; }
		}
		public int DocFlag
		{
			get { return (Int32) fields[DOCFLAG]; }
			set { fields[DOCFLAG] = value; }
		}
		public long OrigDocID
		{
			// The long-valued document links use Convert.ToInt64 rather than an unbox, so a value
			// stored as a boxed int, such as one read from an int column, still converts.
			get { return Convert.ToInt64(fields[ORIGDOCID]); }
			set { fields[ORIGDOCID] = value; }
		}
		public string InvNumber
		{
			get { return (String) fields[INVNUMBER]; }
			// Null is stored as String.Empty, and anything longer than 50 UTF-16 characters throws
			// before the field changes. A 50-character InvNumber is accepted and a 51-character
			// one is rejected, so the earlier value is kept.
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'InvNumber' in table 'InvNum' accepts a maximum character length of 50.");
				fields[INVNUMBER] = value;
			}
		}
		public string GrvNumber
		{
			get { return (String) fields[GRVNUMBER]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'GrvNumber' in table 'InvNum' accepts a maximum character length of 50.");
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
			get { return (Int32) fields[ACCOUNTID]; }
			set { fields[ACCOUNTID] = value; }
		}
		public string Description
		{
			get { return (String) fields[DESCRIPTION]; }
			set
			{
				// Description allows only 40 characters, fewer than the 50 of the number fields
				// above. A 41-character value throws.
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Description' in table 'InvNum' accepts a maximum character length of 40.");
				fields[DESCRIPTION] = value;
			}
		}
		public DateTime InvDate
		{
			get
			{
				// A DBNull from the database is reported as Defaults.NullDate. The setter stores
				// what it is given, and Insert and Update turn NullDate back into DBNull, so a
				// missing date round-trips as NULL.
				if (fields[INVDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[INVDATE];
			}
			set { fields[INVDATE] = value; }
		}
		public DateTime OrderDate
		{
			get
			{
				if (fields[ORDERDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[ORDERDATE];
			}
			set { fields[ORDERDATE] = value; }
		}
		public DateTime DueDate
		{
			get
			{
				if (fields[DUEDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[DUEDATE];
			}
			set { fields[DUEDATE] = value; }
		}
		public DateTime DeliveryDate
		{
			get
			{
				if (fields[DELIVERYDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[DELIVERYDATE];
			}
			set { fields[DELIVERYDATE] = value; }
		}
		public bool TaxInclusive
		{
			// Bool properties unbox with (Boolean). The declared default false gives a boxed bool,
			// so a new record reads as false until another value is stored.
			get { return (Boolean) fields[TAXINCLUSIVE]; }
			set { fields[TAXINCLUSIVE] = value; }
		}
		public int Email_Sent
		{
			get { return (Int32) fields[EMAIL_SENT]; }
			set { fields[EMAIL_SENT] = value; }
		}
		public string Address1
		{
			get { return (String) fields[ADDRESS1]; }
			set
			{
				// Address1 to Address6 and PAddress1 to PAddress6 share one rule: null becomes
				// empty and anything over 40 characters throws.
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address1' in table 'InvNum' accepts a maximum character length of 40.");
				fields[ADDRESS1] = value;
			}
		}
		public string Address2
		{
			get { return (String) fields[ADDRESS2]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address2' in table 'InvNum' accepts a maximum character length of 40.");
				fields[ADDRESS2] = value;
			}
		}
		public string Address3
		{
			get { return (String) fields[ADDRESS3]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address3' in table 'InvNum' accepts a maximum character length of 40.");
				fields[ADDRESS3] = value;
			}
		}
		public string Address4
		{
			get { return (String) fields[ADDRESS4]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address4' in table 'InvNum' accepts a maximum character length of 40.");
				fields[ADDRESS4] = value;
			}
		}
		public string Address5
		{
			get { return (String) fields[ADDRESS5]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address5' in table 'InvNum' accepts a maximum character length of 40.");
				fields[ADDRESS5] = value;
			}
		}
		public string Address6
		{
			get { return (String) fields[ADDRESS6]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Address6' in table 'InvNum' accepts a maximum character length of 40.");
				fields[ADDRESS6] = value;
			}
		}
		public string PAddress1
		{
			get { return (String) fields[PADDRESS1]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress1' in table 'InvNum' accepts a maximum character length of 40.");
				fields[PADDRESS1] = value;
			}
		}
		public string PAddress2
		{
			get { return (String) fields[PADDRESS2]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress2' in table 'InvNum' accepts a maximum character length of 40.");
				fields[PADDRESS2] = value;
			}
		}
		public string PAddress3
		{
			get { return (String) fields[PADDRESS3]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress3' in table 'InvNum' accepts a maximum character length of 40.");
				fields[PADDRESS3] = value;
			}
		}
		public string PAddress4
		{
			get { return (String) fields[PADDRESS4]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress4' in table 'InvNum' accepts a maximum character length of 40.");
				fields[PADDRESS4] = value;
			}
		}
		public string PAddress5
		{
			get { return (String) fields[PADDRESS5]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress5' in table 'InvNum' accepts a maximum character length of 40.");
				fields[PADDRESS5] = value;
			}
		}
		public string PAddress6
		{
			get { return (String) fields[PADDRESS6]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'PAddress6' in table 'InvNum' accepts a maximum character length of 40.");
				fields[PADDRESS6] = value;
			}
		}
		public int DelMethodID
		{
			get { return (Int32) fields[DELMETHODID]; }
			set { fields[DELMETHODID] = value; }
		}
		public int DocRepID
		{
			get { return (Int32) fields[DOCREPID]; }
			set { fields[DOCREPID] = value; }
		}
		public string OrderNum
		{
			get { return (String) fields[ORDERNUM]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'OrderNum' in table 'InvNum' accepts a maximum character length of 50.");
				fields[ORDERNUM] = value;
			}
		}
		public string DeliveryNote
		{
			get { return (String) fields[DELIVERYNOTE]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'DeliveryNote' in table 'InvNum' accepts a maximum character length of 50.");
				fields[DELIVERYNOTE] = value;
			}
		}
		public double InvDisc
		{
			// Doubles unbox exactly. If the column arrived as a boxed decimal or float, this
			// getter would throw rather than convert.
			get { return (Double) fields[INVDISC]; }
			set { fields[INVDISC] = value; }
		}
		public int InvDiscReasonID
		{
			get { return (Int32) fields[INVDISCREASONID]; }
			set { fields[INVDISCREASONID] = value; }
		}
		public string Message1
		{
			get { return (String) fields[MESSAGE1]; }
			set
			{
				// Message1 to Message3 allow up to 255 characters, the widest limit apart from
				// cHash.
				if (value == null) { value = String.Empty; }
				else if (value.Length > 255)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Message1' in table 'InvNum' accepts a maximum character length of 255.");
				fields[MESSAGE1] = value;
			}
		}
		public string Message2
		{
			get { return (String) fields[MESSAGE2]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 255)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Message2' in table 'InvNum' accepts a maximum character length of 255.");
				fields[MESSAGE2] = value;
			}
		}
		public string Message3
		{
			get { return (String) fields[MESSAGE3]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 255)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'Message3' in table 'InvNum' accepts a maximum character length of 255.");
				fields[MESSAGE3] = value;
			}
		}
		public int ProjectID
		{
			get { return (Int32) fields[PROJECTID]; }
			set { fields[PROJECTID] = value; }
		}
		public int TillID
		{
			get { return (Int32) fields[TILLID]; }
			set { fields[TILLID] = value; }
		}
		public double POSAmntTendered
		{
			get { return (Double) fields[POSAMNTTENDERED]; }
			set { fields[POSAMNTTENDERED] = value; }
		}
		public double POSChange
		{
			get { return (Double) fields[POSCHANGE]; }
			set { fields[POSCHANGE] = value; }
		}
		public bool GrvSplitFixedCost
		{
			get { return (Boolean) fields[GRVSPLITFIXEDCOST]; }
			set { fields[GRVSPLITFIXEDCOST] = value; }
		}
		public double GrvSplitFixedAmnt
		{
			get { return (Double) fields[GRVSPLITFIXEDAMNT]; }
			set { fields[GRVSPLITFIXEDAMNT] = value; }
		}
		public int OrderStatusID
		{
			get { return (Int32) fields[ORDERSTATUSID]; }
			set { fields[ORDERSTATUSID] = value; }
		}
		public int OrderPriorityID
		{
			get { return (Int32) fields[ORDERPRIORITYID]; }
			set { fields[ORDERPRIORITYID] = value; }
		}
		public string ExtOrderNum
		{
			get { return (String) fields[EXTORDERNUM]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'ExtOrderNum' in table 'InvNum' accepts a maximum character length of 50.");
				fields[EXTORDERNUM] = value;
			}
		}
		public int ForeignCurrencyID
		{
			get { return (Int32) fields[FOREIGNCURRENCYID]; }
			set { fields[FOREIGNCURRENCYID] = value; }
		}
		public double InvDiscAmnt
		{
			get { return (Double) fields[INVDISCAMNT]; }
			set { fields[INVDISCAMNT] = value; }
		}
		public double InvDiscAmntEx
		{
			get { return (Double) fields[INVDISCAMNTEX]; }
			set { fields[INVDISCAMNTEX] = value; }
		}
		public double InvTotExclDEx
		{
			get { return (Double) fields[INVTOTEXCLDEX]; }
			set { fields[INVTOTEXCLDEX] = value; }
		}
		public double InvTotTaxDEx
		{
			get { return (Double) fields[INVTOTTAXDEX]; }
			set { fields[INVTOTTAXDEX] = value; }
		}
		public double InvTotInclDEx
		{
			get { return (Double) fields[INVTOTINCLDEX]; }
			set { fields[INVTOTINCLDEX] = value; }
		}
		/// <summary>
		/// Total, tax and discount properties are plain stored values. Nothing in this class
		/// computes one from another, such as inclusive from exclusive plus tax, so callers must
		/// set matching figures themselves before Insert or Update.
		/// </summary>
		public double InvTotExcl
		{
			get { return (Double) fields[INVTOTEXCL]; }
			set { fields[INVTOTEXCL] = value; }
		}
		public double InvTotTax
		{
			get { return (Double) fields[INVTOTTAX]; }
			set { fields[INVTOTTAX] = value; }
		}
		public double InvTotIncl
		{
			get { return (Double) fields[INVTOTINCL]; }
			set { fields[INVTOTINCL] = value; }
		}
		public double OrdDiscAmnt
		{
			get { return (Double) fields[ORDDISCAMNT]; }
			set { fields[ORDDISCAMNT] = value; }
		}
		public double OrdDiscAmntEx
		{
			get { return (Double) fields[ORDDISCAMNTEX]; }
			set { fields[ORDDISCAMNTEX] = value; }
		}
		public double OrdTotExclDEx
		{
			get { return (Double) fields[ORDTOTEXCLDEX]; }
			set { fields[ORDTOTEXCLDEX] = value; }
		}
		public double OrdTotTaxDEx
		{
			get { return (Double) fields[ORDTOTTAXDEX]; }
			set { fields[ORDTOTTAXDEX] = value; }
		}
		public double OrdTotInclDEx
		{
			get { return (Double) fields[ORDTOTINCLDEX]; }
			set { fields[ORDTOTINCLDEX] = value; }
		}
		public double OrdTotExcl
		{
			get { return (Double) fields[ORDTOTEXCL]; }
			set { fields[ORDTOTEXCL] = value; }
		}
		public double OrdTotTax
		{
			get { return (Double) fields[ORDTOTTAX]; }
			set { fields[ORDTOTTAX] = value; }
		}
		public double OrdTotIncl
		{
			get { return (Double) fields[ORDTOTINCL]; }
			set { fields[ORDTOTINCL] = value; }
		}
		public bool bUseFixedPrices
		{
			get { return (Boolean) fields[BUSEFIXEDPRICES]; }
			set { fields[BUSEFIXEDPRICES] = value; }
		}
		public int iDocPrinted
		{
			get { return (Int32) fields[IDOCPRINTED]; }
			set { fields[IDOCPRINTED] = value; }
		}
		public int iINVNUMAgentID
		{
			get { return (Int32) fields[IINVNUMAGENTID]; }
			set { fields[IINVNUMAGENTID] = value; }
		}
		public double fExchangeRate
		{
			// Like every other double here, the exchange rate starts at 0.0 on a new record, and
			// no property or method in this class applies it to the foreign amounts.
			get { return (Double) fields[FEXCHANGERATE]; }
			set { fields[FEXCHANGERATE] = value; }
		}
		public double fGrvSplitFixedAmntForeign
		{
			get { return (Double) fields[FGRVSPLITFIXEDAMNTFOREIGN]; }
			set { fields[FGRVSPLITFIXEDAMNTFOREIGN] = value; }
		}
		public double fInvDiscAmntForeign
		{
			get { return (Double) fields[FINVDISCAMNTFOREIGN]; }
			set { fields[FINVDISCAMNTFOREIGN] = value; }
		}
		public double fInvDiscAmntExForeign
		{
			get { return (Double) fields[FINVDISCAMNTEXFOREIGN]; }
			set { fields[FINVDISCAMNTEXFOREIGN] = value; }
		}
		public double fInvTotExclDExForeign
		{
			get { return (Double) fields[FINVTOTEXCLDEXFOREIGN]; }
			set { fields[FINVTOTEXCLDEXFOREIGN] = value; }
		}
		public double fInvTotTaxDExForeign
		{
			get { return (Double) fields[FINVTOTTAXDEXFOREIGN]; }
			set { fields[FINVTOTTAXDEXFOREIGN] = value; }
		}
		public double fInvTotInclDExForeign
		{
			get { return (Double) fields[FINVTOTINCLDEXFOREIGN]; }
			set { fields[FINVTOTINCLDEXFOREIGN] = value; }
		}
		public double fInvTotExclForeign
		{
			get { return (Double) fields[FINVTOTEXCLFOREIGN]; }
			set { fields[FINVTOTEXCLFOREIGN] = value; }
		}
		public double fInvTotTaxForeign
		{
			get { return (Double) fields[FINVTOTTAXFOREIGN]; }
			set { fields[FINVTOTTAXFOREIGN] = value; }
		}
		public double fInvTotInclForeign
		{
			get { return (Double) fields[FINVTOTINCLFOREIGN]; }
			set { fields[FINVTOTINCLFOREIGN] = value; }
		}
		public double fOrdDiscAmntForeign
		{
			get { return (Double) fields[FORDDISCAMNTFOREIGN]; }
			set { fields[FORDDISCAMNTFOREIGN] = value; }
		}
		public double fOrdDiscAmntExForeign
		{
			get { return (Double) fields[FORDDISCAMNTEXFOREIGN]; }
			set { fields[FORDDISCAMNTEXFOREIGN] = value; }
		}
		public double fOrdTotExclDExForeign
		{
			get { return (Double) fields[FORDTOTEXCLDEXFOREIGN]; }
			set { fields[FORDTOTEXCLDEXFOREIGN] = value; }
		}
		public double fOrdTotTaxDExForeign
		{
			get { return (Double) fields[FORDTOTTAXDEXFOREIGN]; }
			set { fields[FORDTOTTAXDEXFOREIGN] = value; }
		}
		public double fOrdTotInclDExForeign
		{
			get { return (Double) fields[FORDTOTINCLDEXFOREIGN]; }
			set { fields[FORDTOTINCLDEXFOREIGN] = value; }
		}
		public double fOrdTotExclForeign
		{
			get { return (Double) fields[FORDTOTEXCLFOREIGN]; }
			set { fields[FORDTOTEXCLFOREIGN] = value; }
		}
		public double fOrdTotTaxForeign
		{
			get { return (Double) fields[FORDTOTTAXFOREIGN]; }
			set { fields[FORDTOTTAXFOREIGN] = value; }
		}
		public double fOrdTotInclForeign
		{
			get { return (Double) fields[FORDTOTINCLFOREIGN]; }
			set { fields[FORDTOTINCLFOREIGN] = value; }
		}
		public string cTaxNumber
		{
			get { return (String) fields[CTAXNUMBER]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTaxNumber' in table 'InvNum' accepts a maximum character length of 50.");
				fields[CTAXNUMBER] = value;
			}
		}
		public string cAccountName
		{
			get { return (String) fields[CACCOUNTNAME]; }
			set
			{
				// cAccountName allows up to 150 characters.
				if (value == null) { value = String.Empty; }
				else if (value.Length > 150)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAccountName' in table 'InvNum' accepts a maximum character length of 150.");
				fields[CACCOUNTNAME] = value;
			}
		}
		public int iProspectID
		{
			get { return (Int32) fields[IPROSPECTID]; }
			set { fields[IPROSPECTID] = value; }
		}
		public int iOpportunityID
		{
			get { return (Int32) fields[IOPPORTUNITYID]; }
			set { fields[IOPPORTUNITYID] = value; }
		}
		public double InvTotRounding
		{
			get { return (Double) fields[INVTOTROUNDING]; }
			set { fields[INVTOTROUNDING] = value; }
		}
		public double OrdTotRounding
		{
			get { return (Double) fields[ORDTOTROUNDING]; }
			set { fields[ORDTOTROUNDING] = value; }
		}
		public double fInvTotForeignRounding
		{
			get { return (Double) fields[FINVTOTFOREIGNROUNDING]; }
			set { fields[FINVTOTFOREIGNROUNDING] = value; }
		}
		public double fOrdTotForeignRounding
		{
			get { return (Double) fields[FORDTOTFOREIGNROUNDING]; }
			set { fields[FORDTOTFOREIGNROUNDING] = value; }
		}
		public bool bInvRounding
		{
			get { return (Boolean) fields[BINVROUNDING]; }
			set { fields[BINVROUNDING] = value; }
		}
		public int iInvSettlementTermsID
		{
			get { return (Int32) fields[IINVSETTLEMENTTERMSID]; }
			set { fields[IINVSETTLEMENTTERMSID] = value; }
		}
		public string cSettlementTermInvMsg
		{
			get { return (String) fields[CSETTLEMENTTERMINVMSG]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 255)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cSettlementTermInvMsg' in table 'InvNum' accepts a maximum character length of 255.");
				fields[CSETTLEMENTTERMINVMSG] = value;
			}
		}
		public int iOrderCancelReasonID
		{
			get { return (Int32) fields[IORDERCANCELREASONID]; }
			set { fields[IORDERCANCELREASONID] = value; }
		}
		public long iLinkedDocID
		{
			// Read through Convert.ToInt64 like the other long document links, so an int-typed
			// stored value also converts.
			get { return Convert.ToInt64(fields[ILINKEDDOCID]); }
			set { fields[ILINKEDDOCID] = value; }
		}
		public bool bLinkedTemplate
		{
			get { return (Boolean) fields[BLINKEDTEMPLATE]; }
			set { fields[BLINKEDTEMPLATE] = value; }
		}
		public double InvTotInclExRounding
		{
			get { return (Double) fields[INVTOTINCLEXROUNDING]; }
			set { fields[INVTOTINCLEXROUNDING] = value; }
		}
		public double OrdTotInclExRounding
		{
			get { return (Double) fields[ORDTOTINCLEXROUNDING]; }
			set { fields[ORDTOTINCLEXROUNDING] = value; }
		}
		public double fInvTotInclForeignExRounding
		{
			get { return (Double) fields[FINVTOTINCLFOREIGNEXROUNDING]; }
			set { fields[FINVTOTINCLFOREIGNEXROUNDING] = value; }
		}
		public double fOrdTotInclForeignExRounding
		{
			get { return (Double) fields[FORDTOTINCLFOREIGNEXROUNDING]; }
			set { fields[FORDTOTINCLFOREIGNEXROUNDING] = value; }
		}
		public int iEUNoTCID
		{
			get { return (Int32) fields[IEUNOTCID]; }
			set { fields[IEUNOTCID] = value; }
		}
		public int iPOAuthStatus
		{
			get { return (Int32) fields[IPOAUTHSTATUS]; }
			set { fields[IPOAUTHSTATUS] = value; }
		}
		public int iPOIncidentID
		{
			get { return (Int32) fields[IPOINCIDENTID]; }
			set { fields[IPOINCIDENTID] = value; }
		}
		public int iSupervisorID
		{
			get { return (Int32) fields[ISUPERVISORID]; }
			set { fields[ISUPERVISORID] = value; }
		}
		public long iMergedDocID
		{
			get { return Convert.ToInt64(fields[IMERGEDDOCID]); }
			set { fields[IMERGEDDOCID] = value; }
		}
		public int iDocEmailed
		{
			get { return (Int32) fields[IDOCEMAILED]; }
			set { fields[IDOCEMAILED] = value; }
		}
		public double fDepositAmountForeign
		{
			get { return (Double) fields[FDEPOSITAMOUNTFOREIGN]; }
			set { fields[FDEPOSITAMOUNTFOREIGN] = value; }
		}
		public double fRefundAmount
		{
			get { return (Double) fields[FREFUNDAMOUNT]; }
			set { fields[FREFUNDAMOUNT] = value; }
		}
		public bool bTaxPerLine
		{
			get { return (Boolean) fields[BTAXPERLINE]; }
			set { fields[BTAXPERLINE] = value; }
		}
		public double fDepositAmountTotal
		{
			get { return (Double) fields[FDEPOSITAMOUNTTOTAL]; }
			set { fields[FDEPOSITAMOUNTTOTAL] = value; }
		}
		public double fDepositAmountUnallocated
		{
			get { return (Double) fields[FDEPOSITAMOUNTUNALLOCATED]; }
			set { fields[FDEPOSITAMOUNTUNALLOCATED] = value; }
		}
		public double fDepositAmountNew
		{
			get { return (Double) fields[FDEPOSITAMOUNTNEW]; }
			set { fields[FDEPOSITAMOUNTNEW] = value; }
		}
		public double fDepositAmountTotalForeign
		{
			get { return (Double) fields[FDEPOSITAMOUNTTOTALFOREIGN]; }
			set { fields[FDEPOSITAMOUNTTOTALFOREIGN] = value; }
		}
		public double fDepositAmountUnallocatedForeign
		{
			get { return (Double) fields[FDEPOSITAMOUNTUNALLOCATEDFOREIGN]; }
			set { fields[FDEPOSITAMOUNTUNALLOCATEDFOREIGN] = value; }
		}
		public double fRefundAmountForeign
		{
			get { return (Double) fields[FREFUNDAMOUNTFOREIGN]; }
			set { fields[FREFUNDAMOUNTFOREIGN] = value; }
		}
		public DateTime KeepAsideCollectionDate
		{
			get
			{
				// Same DBNull-to-NullDate reading as the other date getters, so a record without
				// this date returns Defaults.NullDate rather than throwing.
				if (fields[KEEPASIDECOLLECTIONDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[KEEPASIDECOLLECTIONDATE];
			}
			set { fields[KEEPASIDECOLLECTIONDATE] = value; }
		}
		public DateTime KeepAsideExpiryDate
		{
			get
			{
				if (fields[KEEPASIDEEXPIRYDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[KEEPASIDEEXPIRYDATE];
			}
			set { fields[KEEPASIDEEXPIRYDATE] = value; }
		}
		public string cContact
		{
			get { return (String) fields[CCONTACT]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cContact' in table 'InvNum' accepts a maximum character length of 50.");
				fields[CCONTACT] = value;
			}
		}
		public string cTelephone
		{
			get { return (String) fields[CTELEPHONE]; }
			set
			{
				// The phone, fax and cellular numbers are capped at 25 characters. Only length is
				// checked; the contents and format are not.
				if (value == null) { value = String.Empty; }
				else if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cTelephone' in table 'InvNum' accepts a maximum character length of 25.");
				fields[CTELEPHONE] = value;
			}
		}
		public string cFax
		{
			get { return (String) fields[CFAX]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cFax' in table 'InvNum' accepts a maximum character length of 25.");
				fields[CFAX] = value;
			}
		}
		public string cEmail
		{
			get { return (String) fields[CEMAIL]; }
			set
			{
				// cEmail is capped at 60 characters. No address format is checked, only length and
				// null.
				if (value == null) { value = String.Empty; }
				else if (value.Length > 60)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cEmail' in table 'InvNum' accepts a maximum character length of 60.");
				fields[CEMAIL] = value;
			}
		}
		public string cCellular
		{
			get { return (String) fields[CCELLULAR]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 25)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cCellular' in table 'InvNum' accepts a maximum character length of 25.");
				fields[CCELLULAR] = value;
			}
		}
		public byte[] imgOrderSignature
		{
			// Unlike the string properties, there is no null replacement or length limit. A null
			// passed to the setter is stored as null, and the (Byte[]) cast then returns null.
			get { return (Byte[]) fields[IMGORDERSIGNATURE]; }
			set { fields[IMGORDERSIGNATURE] = value; }
		}
		public int iInsuranceState
		{
			get { return (Int32) fields[IINSURANCESTATE]; }
			set { fields[IINSURANCESTATE] = value; }
		}
		public string cAuthorisedBy
		{
			get { return (String) fields[CAUTHORISEDBY]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cAuthorisedBy' in table 'InvNum' accepts a maximum character length of 50.");
				fields[CAUTHORISEDBY] = value;
			}
		}
		public string cClaimNumber
		{
			get { return (String) fields[CCLAIMNUMBER]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cClaimNumber' in table 'InvNum' accepts a maximum character length of 40.");
				// cClaimNumber and cPolicyNumber share the 40-character limit. A null becomes
				// String.Empty like the other strings.
				fields[CCLAIMNUMBER] = value;
			}
		}
		public string cPolicyNumber
		{
			get { return (String) fields[CPOLICYNUMBER]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 40)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPolicyNumber' in table 'InvNum' accepts a maximum character length of 40.");
				fields[CPOLICYNUMBER] = value;
			}
		}
		public DateTime dIncidentDate
		{
			get
			{
				if (fields[DINCIDENTDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[DINCIDENTDATE];
			}
			set { fields[DINCIDENTDATE] = value; }
		}
		public string cExcessAccName
		{
			get { return (String) fields[CEXCESSACCNAME]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 150)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cExcessAccName' in table 'InvNum' accepts a maximum character length of 150.");
				fields[CEXCESSACCNAME] = value;
			}
		}
		public string cExcessAccCont1
		{
			get { return (String) fields[CEXCESSACCCONT1]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cExcessAccCont1' in table 'InvNum' accepts a maximum character length of 50.");
				fields[CEXCESSACCCONT1] = value;
			}
		}
		public string cExcessAccCont2
		{
			get { return (String) fields[CEXCESSACCCONT2]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cExcessAccCont2' in table 'InvNum' accepts a maximum character length of 50.");
				fields[CEXCESSACCCONT2] = value;
			}
		}
		public double fExcessAmt
		{
			get { return (Double) fields[FEXCESSAMT]; }
			set { fields[FEXCESSAMT] = value; }
		}
		public double fExcessPct
		{
			get { return (Double) fields[FEXCESSPCT]; }
			set { fields[FEXCESSPCT] = value; }
		}
		public double fExcessExclusive
		{
			get { return (Double) fields[FEXCESSEXCLUSIVE]; }
			set { fields[FEXCESSEXCLUSIVE] = value; }
		}
		public double fExcessInclusive
		{
			get { return (Double) fields[FEXCESSINCLUSIVE]; }
			set { fields[FEXCESSINCLUSIVE] = value; }
		}
		public double fExcessTax
		{
			get { return (Double) fields[FEXCESSTAX]; }
			set { fields[FEXCESSTAX] = value; }
		}
		public double fAddChargeExclusive
		{
			get { return (Double) fields[FADDCHARGEEXCLUSIVE]; }
			set { fields[FADDCHARGEEXCLUSIVE] = value; }
		}
		public double fAddChargeTax
		{
			get { return (Double) fields[FADDCHARGETAX]; }
			set { fields[FADDCHARGETAX] = value; }
		}
		public double fAddChargeInclusive
		{
			get { return (Double) fields[FADDCHARGEINCLUSIVE]; }
			set { fields[FADDCHARGEINCLUSIVE] = value; }
		}
		public double fAddChargeExclusiveForeign
		{
			get { return (Double) fields[FADDCHARGEEXCLUSIVEFOREIGN]; }
			set { fields[FADDCHARGEEXCLUSIVEFOREIGN] = value; }
		}
		public double fAddChargeTaxForeign
		{
			get { return (Double) fields[FADDCHARGETAXFOREIGN]; }
			set { fields[FADDCHARGETAXFOREIGN] = value; }
		}
		public double fAddChargeInclusiveForeign
		{
			get { return (Double) fields[FADDCHARGEINCLUSIVEFOREIGN]; }
			set { fields[FADDCHARGEINCLUSIVEFOREIGN] = value; }
		}
		public double fOrdAddChargeExclusive
		{
			get { return (Double) fields[FORDADDCHARGEEXCLUSIVE]; }
			set { fields[FORDADDCHARGEEXCLUSIVE] = value; }
		}
		public double fOrdAddChargeTax
		{
			get { return (Double) fields[FORDADDCHARGETAX]; }
			set { fields[FORDADDCHARGETAX] = value; }
		}
		public double fOrdAddChargeInclusive
		{
			get { return (Double) fields[FORDADDCHARGEINCLUSIVE]; }
			set { fields[FORDADDCHARGEINCLUSIVE] = value; }
		}
		public double fOrdAddChargeExclusiveForeign
		{
			get { return (Double) fields[FORDADDCHARGEEXCLUSIVEFOREIGN]; }
			set { fields[FORDADDCHARGEEXCLUSIVEFOREIGN] = value; }
		}
		public double fOrdAddChargeTaxForeign
		{
			get { return (Double) fields[FORDADDCHARGETAXFOREIGN]; }
			set { fields[FORDADDCHARGETAXFOREIGN] = value; }
		}
		public double fOrdAddChargeInclusiveForeign
		{
			get { return (Double) fields[FORDADDCHARGEINCLUSIVEFOREIGN]; }
			set { fields[FORDADDCHARGEINCLUSIVEFOREIGN] = value; }
		}
		public long iInvoiceSplitDocID
		{
			// Another long document link, read with Convert.ToInt64 and declared as 0L in the
			// constructor.
			get { return Convert.ToInt64(fields[IINVOICESPLITDOCID]); }
			set { fields[IINVOICESPLITDOCID] = value; }
		}
		public string cGIVNumber
		{
			get { return (String) fields[CGIVNUMBER]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cGIVNumber' in table 'InvNum' accepts a maximum character length of 50.");
				fields[CGIVNUMBER] = value;
			}
		}
		public bool bIsDCOrder
		{
			get { return (Boolean) fields[BISDCORDER]; }
			set { fields[BISDCORDER] = value; }
		}
		public int iDCBranchID
		{
			get { return (Int32) fields[IDCBRANCHID]; }
			set { fields[IDCBRANCHID] = value; }
		}
		public int iSalesBranchID
		{
			get { return (Int32) fields[ISALESBRANCHID]; }
			set { fields[ISALESBRANCHID] = value; }
		}
		public int InvNum_iBranchID
		{
			// This is the branch column handed to the base class as branchIDFieldName, and it is
			// the only InvNum_ audit-style field with a setter.
			get { return (Int32) fields[INVNUM_IBRANCHID]; }
			set { fields[INVNUM_IBRANCHID] = value; }
		}
		public DateTime InvNum_dCreatedDate
		{
			get
			{
				// With no setter, callers cannot change these creation and modification values
				// through the property. A DBNull is still mapped to Defaults.NullDate.
				if (fields[INVNUM_DCREATEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[INVNUM_DCREATEDDATE];
			}
		}
		public DateTime InvNum_dModifiedDate
		{
			get
			{
				if (fields[INVNUM_DMODIFIEDDATE] == DBNull.Value) return Defaults.NullDate;
				return (DateTime) fields[INVNUM_DMODIFIEDDATE];
			}
		}
		public int InvNum_iCreatedBranchID
		{
			// The created and modified branch and agent IDs are get-only ints, unboxed exactly
			// like the other int fields.
			get { return (Int32) fields[INVNUM_ICREATEDBRANCHID]; }
		}
		public int InvNum_iModifiedBranchID
		{
			get { return (Int32) fields[INVNUM_IMODIFIEDBRANCHID]; }
		}
		public int InvNum_iCreatedAgentID
		{
			get { return (Int32) fields[INVNUM_ICREATEDAGENTID]; }
		}
		public int InvNum_iModifiedAgentID
		{
			get { return (Int32) fields[INVNUM_IMODIFIEDAGENTID]; }
		}
		public int iCancellationReasonID
		{
			get { return (Int32) fields[ICANCELLATIONREASONID]; }
			set { fields[ICANCELLATIONREASONID] = value; }
		}
		public bool bIDFProccessed
		{
			get { return (Boolean) fields[BIDFPROCCESSED]; }
			set { fields[BIDFPROCCESSED] = value; }
		}
		public bool bSBSI
		{
			get { return (Boolean) fields[BSBSI]; }
			set { fields[BSBSI] = value; }
		}
		public int iImportDeclarationID
		{
			get { return (Int32) fields[IIMPORTDECLARATIONID]; }
			set { fields[IIMPORTDECLARATIONID] = value; }
		}
		public string cPermitNumber
		{
			get { return (String) fields[CPERMITNUMBER]; }
			set
			{
				// cPermitNumber has the smallest limit in the class, 20 characters.
				if (value == null) { value = String.Empty; }
				else if (value.Length > 20)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cPermitNumber' in table 'InvNum' accepts a maximum character length of 20.");
				fields[CPERMITNUMBER] = value;
			}
		}
		public int iStateID
		{
			get { return (Int32) fields[ISTATEID]; }
			set { fields[ISTATEID] = value; }
		}
		public string cDPOrdServiceTaskNo
		{
			get { return (String) fields[CDPORDSERVICETASKNO]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDPOrdServiceTaskNo' in table 'InvNum' accepts a maximum character length of 50.");
				fields[CDPORDSERVICETASKNO] = value;
			}
		}
		public string cDSOrdServiceTaskNo
		{
			get { return (String) fields[CDSORDSERVICETASKNO]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDSOrdServiceTaskNo' in table 'InvNum' accepts a maximum character length of 50.");
				fields[CDSORDSERVICETASKNO] = value;
			}
		}
		public string cDCrnServiceTaskNo
		{
			get { return (String) fields[CDCRNSERVICETASKNO]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDCrnServiceTaskNo' in table 'InvNum' accepts a maximum character length of 50.");
				fields[CDCRNSERVICETASKNO] = value;
			}
		}
		public string cDSMExtOrderNum
		{
			get { return (String) fields[CDSMEXTORDERNUM]; }
			set
			{
				if (value == null) { value = String.Empty; }
				else if (value.Length > 50)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cDSMExtOrderNum' in table 'InvNum' accepts a maximum character length of 50.");
				fields[CDSMEXTORDERNUM] = value;
			}
		}
		public string cHash
		{
			get { return (String) fields[CHASH]; }
			set
			{
				// cHash accepts up to 200 characters, the widest limit in the class.
				if (value == null) { value = String.Empty; }
				else if (value.Length > 200)
					throw new EvolutionDatabaseException("Property value could not be set. Database field 'cHash' in table 'InvNum' accepts a maximum character length of 200.");
				fields[CHASH] = value;
			}
		}

    #endregion Properites

    /// <summary>
    /// Produces an independent copy of this record object.
    /// </summary>
    public override object Clone()
    {
      // MemberwiseClone copies references, so at this point the clone still shares the original's
      // field manager object.
      DBInvNum clone = MemberwiseClone() as DBInvNum;
      // Giving the clone its own copy of the manager stops edits to one object's values from
      // showing up in the other.
      clone.fieldManager = (FieldCollectionManager) fieldManager.Clone();
      // mapFieldManager runs only after the clone holds its own manager, so whatever it sets up is
      // based on the copied manager rather than the original's.
      clone.mapFieldManager();
      return clone;
    }
  }
}
