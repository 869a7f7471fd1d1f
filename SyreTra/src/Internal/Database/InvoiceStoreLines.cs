/*
 * Holds one line's values as SQL-typed fields, each paired with a flag that records whether its
 * property setter has run, and turns them into the parameter list of the
 * [dbo].[_bspInvoiceStoreLines] stored procedure when Execute is called. Callers assign only the
 * properties they need and then call Execute. A parameter whose flag is false and whose value is
 * still Null gets a fixed fallback: 0, 0d, false, an empty string, the current local time, or a
 * null XML value. Execute uses the connection and transaction held by DatabaseContext and stores
 * the return code and row count. It also writes the procedure's output identifier back through the
 * idInvoiceLines setter, so a later Execute or Clone of the same instance carries that identifier
 * forward.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Diagnostics;

namespace SyreTra.Internal.Database
{

/// <summary>
/// Each parameter is driven by a value field and a matching bool ending in Set. Only the property
/// setters change the two together, plus Execute for idInvoiceLines. A subclass that writes a
/// protected value field directly leaves its flag false, so that value reaches the procedure only
/// through the !IsNull half of Execute's test.
/// </summary>
internal class InvoiceStoreLines : SprocWrapperBase, ICloneable
{
		/// <summary>
		/// Starts at -1 and is written only by the ExecuteNonQuery call in Execute. When
		/// Defaults.OutputSqlToStream is true that call is skipped, so the field keeps its earlier
		/// value (-1 on a fresh instance). There is no setter, so RecordsAffected is read-only to
		/// callers.
		/// </summary>
		protected int _recordsAffected = -1;
		protected int _returnValue = 0;
		protected SqlInt64 _idInvoiceLines = SqlInt64.Null;
		protected bool _idInvoiceLinesSet = false;
		protected SqlInt64 _iInvoiceID = SqlInt64.Null;
		protected bool _iInvoiceIDSet = false;
		/// <summary>
		/// The backing field is named _docType, while the property is DocType and Execute's local
		/// parameter variable is _DocType. The Set flag follows the field spelling.
		/// </summary>
		protected SqlInt32 _docType = SqlInt32.Null;
		protected bool _docTypeSet = false;
		protected SqlInt64 _iOrigLineID = SqlInt64.Null;
		protected bool _iOrigLineIDSet = false;
		protected SqlInt64 _iGrvLineID = SqlInt64.Null;
		protected bool _iGrvLineIDSet = false;
		protected SqlInt32 _iStockCodeID = SqlInt32.Null;
		protected bool _iStockCodeIDSet = false;
		/// <summary>
		/// SqlString fields fall back to string.Empty rather than NULL when never assigned. This
		/// holds for cDescription, cLineNotes, cTradeinItem, cLotNumber, cLineUserFields and
		/// cPromotionCode.
		/// </summary>
		protected SqlString _cDescription = SqlString.Null;
		protected bool _cDescriptionSet = false;
		/// <summary>
		/// SqlDouble fields fall back to 0d when never assigned. Execute sends every one of them as
		/// SqlDbType.Float with the same Precision and Scale settings.
		/// </summary>
		protected SqlDouble _fQuantity = SqlDouble.Null;
		protected bool _fQuantitySet = false;
		protected SqlInt32 _iUnitsOfMeasureStockingID = SqlInt32.Null;
		protected bool _iUnitsOfMeasureStockingIDSet = false;
		protected SqlInt32 _iUnitsOfMeasureCategoryID = SqlInt32.Null;
		protected bool _iUnitsOfMeasureCategoryIDSet = false;
		protected SqlInt32 _iUnitsOfMeasureID = SqlInt32.Null;
		protected bool _iUnitsOfMeasureIDSet = false;
		protected SqlDouble _fQtyChange = SqlDouble.Null;
		protected bool _fQtyChangeSet = false;
		protected SqlDouble _fQtyToProcess = SqlDouble.Null;
		protected bool _fQtyToProcessSet = false;
		protected SqlDouble _fQtyLastProcess = SqlDouble.Null;
		protected bool _fQtyLastProcessSet = false;
		protected SqlDouble _fQtyProcessed = SqlDouble.Null;
		protected bool _fQtyProcessedSet = false;
		protected SqlDouble _fQtyReserved = SqlDouble.Null;
		protected bool _fQtyReservedSet = false;
		protected SqlDouble _fQtyReservedChange = SqlDouble.Null;
		protected bool _fQtyReservedChangeSet = false;
		protected SqlString _cLineNotes = SqlString.Null;
		protected bool _cLineNotesSet = false;
		protected SqlDouble _fUnitPriceExcl = SqlDouble.Null;
		protected bool _fUnitPriceExclSet = false;
		protected SqlDouble _fUnitPriceIncl = SqlDouble.Null;
		protected bool _fUnitPriceInclSet = false;
		protected SqlDouble _fUnitPriceExclForeign = SqlDouble.Null;
		protected bool _fUnitPriceExclForeignSet = false;
		protected SqlDouble _fUnitPriceInclForeign = SqlDouble.Null;
		protected bool _fUnitPriceInclForeignSet = false;
		protected SqlDouble _fUnitCost = SqlDouble.Null;
		protected bool _fUnitCostSet = false;
		protected SqlDouble _fUnitCostForeign = SqlDouble.Null;
		protected bool _fUnitCostForeignSet = false;
		protected SqlDouble _fLineDiscount = SqlDouble.Null;
		protected bool _fLineDiscountSet = false;
		protected SqlInt32 _iTaxTypeID = SqlInt32.Null;
		protected bool _iTaxTypeIDSet = false;
		protected SqlDouble _fTaxRate = SqlDouble.Null;
		protected bool _fTaxRateSet = false;
		protected SqlInt32 _iPriceListNameID = SqlInt32.Null;
		protected bool _iPriceListNameIDSet = false;
		/// <summary>
		/// SqlBoolean fields fall back to false when never assigned. Execute sends them as
		/// SqlDbType.Bit.
		/// </summary>
		protected SqlBoolean _bIsSerialItem = SqlBoolean.Null;
		protected bool _bIsSerialItemSet = false;
		protected SqlBoolean _bIsWhseItem = SqlBoolean.Null;
		protected bool _bIsWhseItemSet = false;
		protected SqlInt32 _iWarehouseID = SqlInt32.Null;
		protected bool _iWarehouseIDSet = false;
		protected SqlInt64 _iJobID = SqlInt64.Null;
		protected bool _iJobIDSet = false;
		protected SqlDouble _fAddCost = SqlDouble.Null;
		protected bool _fAddCostSet = false;
		protected SqlDouble _fAddCostForeign = SqlDouble.Null;
		protected bool _fAddCostForeignSet = false;
		protected SqlString _cTradeinItem = SqlString.Null;
		protected bool _cTradeinItemSet = false;
		protected SqlInt32 _iLineRepID = SqlInt32.Null;
		protected bool _iLineRepIDSet = false;
		protected SqlInt32 _iLineProjectID = SqlInt32.Null;
		protected bool _iLineProjectIDSet = false;
		protected SqlInt32 _iLedgerAccountID = SqlInt32.Null;
		protected bool _iLedgerAccountIDSet = false;
		protected SqlInt32 _iModule = SqlInt32.Null;
		protected bool _iModuleSet = false;
		protected SqlBoolean _bChargeCom = SqlBoolean.Null;
		protected bool _bChargeComSet = false;
		protected SqlBoolean _bIsLotItem = SqlBoolean.Null;
		protected bool _bIsLotItemSet = false;
		protected SqlInt64 _iLotID = SqlInt64.Null;
		protected bool _iLotIDSet = false;
		protected SqlString _cLotNumber = SqlString.Null;
		protected bool _cLotNumberSet = false;
		/// <summary>
		/// Unlike the numeric fields, the two SqlDateTime fields (this one and _dDeliveryDate) fall
		/// back to DateTime.Now, read when Execute builds the parameter, rather than to a zero
		/// value.
		/// </summary>
		protected SqlDateTime _dLotExpiryDate = SqlDateTime.Null;
		protected bool _dLotExpiryDateSet = false;
		protected SqlInt64 _iMFPID = SqlInt64.Null;
		protected bool _iMFPIDSet = false;
		/// <summary>
		/// _iLineID is SqlInt32 and goes out as Int, while _idInvoiceLines, _iOrigLineID,
		/// _iGrvLineID, _iLinkedLineID, _iLotID, _iMFPID, _iJobID and _iInvoiceID are SqlInt64 and
		/// go out as BigInt. Each field type matches the SqlDbType that Execute declares for it.
		/// </summary>
		protected SqlInt32 _iLineID = SqlInt32.Null;
		protected bool _iLineIDSet = false;
		protected SqlInt64 _iLinkedLineID = SqlInt64.Null;
		protected bool _iLinkedLineIDSet = false;
		protected SqlString _cLineUserFields = SqlString.Null;
		protected bool _cLineUserFieldsSet = false;
		protected SqlInt32 _iBranchID = SqlInt32.Null;
		protected bool _iBranchIDSet = false;
		protected SqlInt32 _iUnitPriceOverrideReasonID = SqlInt32.Null;
		protected bool _iUnitPriceOverrideReasonIDSet = false;
		protected SqlInt32 _iLineDiscountReasonID = SqlInt32.Null;
		protected bool _iLineDiscountReasonIDSet = false;
		protected SqlInt32 _iReturnReasonID = SqlInt32.Null;
		protected bool _iReturnReasonIDSet = false;
		protected SqlInt32 _iLineDocketMode = SqlInt32.Null;
		protected bool _iLineDocketModeSet = false;
		protected SqlDouble _fUnitPriceExclOrig = SqlDouble.Null;
		protected bool _fUnitPriceExclOrigSet = false;
		protected SqlDouble _fUnitPriceInclOrig = SqlDouble.Null;
		protected bool _fUnitPriceInclOrigSet = false;
		protected SqlDouble _fUnitPriceExclForeignOrig = SqlDouble.Null;
		protected bool _fUnitPriceExclForeignOrigSet = false;
		protected SqlDouble _fUnitPriceInclForeignOrig = SqlDouble.Null;
		protected bool _fUnitPriceInclForeignOrigSet = false;
		protected SqlInt32 _iDeliveryMethodID = SqlInt32.Null;
		protected bool _iDeliveryMethodIDSet = false;
		protected SqlDouble _fQtyDeliver = SqlDouble.Null;
		protected bool _fQtyDeliverSet = false;
		protected SqlDateTime _dDeliveryDate = SqlDateTime.Null;
		protected bool _dDeliveryDateSet = false;
		protected SqlInt32 _iDeliveryStatus = SqlInt32.Null;
		protected bool _iDeliveryStatusSet = false;
		protected SqlBoolean _bPromotionApplied = SqlBoolean.Null;
		protected bool _bPromotionAppliedSet = false;
		protected SqlDouble _fPromotionPriceExcl = SqlDouble.Null;
		protected bool _fPromotionPriceExclSet = false;
		protected SqlDouble _fPromotionPriceIncl = SqlDouble.Null;
		protected bool _fPromotionPriceInclSet = false;
		protected SqlString _cPromotionCode = SqlString.Null;
		protected bool _cPromotionCodeSet = false;
		protected SqlDouble _fLength = SqlDouble.Null;
		protected bool _fLengthSet = false;
		protected SqlDouble _fWidth = SqlDouble.Null;
		protected bool _fWidthSet = false;
		protected SqlDouble _fHeight = SqlDouble.Null;
		protected bool _fHeightSet = false;
		protected SqlInt32 _iPieces = SqlInt32.Null;
		protected bool _iPiecesSet = false;
		protected SqlInt32 _iPiecesToProcess = SqlInt32.Null;
		protected bool _iPiecesToProcessSet = false;
		protected SqlInt32 _iPiecesLastProcess = SqlInt32.Null;
		protected bool _iPiecesLastProcessSet = false;
		protected SqlInt32 _iPiecesProcessed = SqlInt32.Null;
		protected bool _iPiecesProcessedSet = false;
		protected SqlInt32 _iPiecesReserved = SqlInt32.Null;
		protected bool _iPiecesReservedSet = false;
		protected SqlInt32 _iPiecesDeliver = SqlInt32.Null;
		protected bool _iPiecesDeliverSet = false;
		protected SqlDouble _fQuantityUR = SqlDouble.Null;
		protected bool _fQuantityURSet = false;
		protected SqlDouble _fQtyChangeUR = SqlDouble.Null;
		protected bool _fQtyChangeURSet = false;
		protected SqlDouble _fQtyToProcessUR = SqlDouble.Null;
		protected bool _fQtyToProcessURSet = false;
		protected SqlDouble _fQtyLastProcessUR = SqlDouble.Null;
		protected bool _fQtyLastProcessURSet = false;
		protected SqlDouble _fQtyProcessedUR = SqlDouble.Null;
		protected bool _fQtyProcessedURSet = false;
		protected SqlDouble _fQtyReservedUR = SqlDouble.Null;
		protected bool _fQtyReservedURSet = false;
		protected SqlDouble _fQtyReservedChangeUR = SqlDouble.Null;
		protected bool _fQtyReservedChangeURSet = false;
		protected SqlDouble _fQtyDeliverUR = SqlDouble.Null;
		protected bool _fQtyDeliverURSet = false;
		protected SqlInt32 _iSalesWhseID = SqlInt32.Null;
		protected bool _iSalesWhseIDSet = false;
		protected SqlInt32 _iAttributeGroupID = SqlInt32.Null;
		protected bool _iAttributeGroupIDSet = false;
		/// <summary>
		/// SqlXml is a class, unlike the other Sql types here, which are structs. The unassigned
		/// default is SqlXml.Null, and Execute's fallback for it is a C# null rather than a typed
		/// value.
		/// </summary>
		protected SqlXml _xAttribute = SqlXml.Null;
		protected bool _xAttributeSet = false;
		protected SqlInt32 _iMajorIndustryCodeID = SqlInt32.Null;
		protected bool _iMajorIndustryCodeIDSet = false;
		protected SqlInt32 _iCancellationReasonID = SqlInt32.Null;
		protected bool _iCancellationReasonIDSet = false;
		protected SqlInt32 _iStockBinLocationID = SqlInt32.Null;
		protected bool _iStockBinLocationIDSet = false;
		protected SqlXml _xBinLocations = SqlXml.Null;
		protected bool _xBinLocationsSet = false;
		/// <summary>
		/// Last field pair, and the last parameter Execute adds. New pairs belong in the same order
		/// as the parameter blocks in Execute only for readability, because parameters are bound by
		/// name.
		/// </summary>
		protected SqlDouble _fRecommendedRetailPrice = SqlDouble.Null;
		protected bool _fRecommendedRetailPriceSet = false;

		/// <summary>
		/// Leaves every value Null and every flag false. An Execute straight after construction
		/// therefore sends only fallback values and requests idInvoiceLines as a pure output.
		/// </summary>
		public InvoiceStoreLines ()
		{
		}

    		/// <summary>
    		/// The internal setter lets code in the same assembly replace the code, but the next
    		/// Execute resets it to 0 before reading the procedure's return value.
    		/// </summary>
    		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
			internal set
			{
				_returnValue = value;
			}
		}

		/// <summary>
		/// Read-only view of _recordsAffected. Execute's ExecuteNonQuery is the only thing that
		/// updates it.
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}

		/// <summary>
		/// Execute's readback assigns this property, so after a run it reflects the procedure's
		/// output rather than what the caller set.
		/// </summary>
		public SqlInt64 idInvoiceLines
		{
			get
			{
			    return _idInvoiceLines;
			}
			// Any assignment raises the flag, even SqlInt64.Null. After that, Execute switches the
			// parameter to InputOutput and sends NULL instead of the unset fallback of 0.
			set
			{
				_idInvoiceLines = value;
				_idInvoiceLinesSet = true;
			}
		}

		/// <summary>
		/// Like every plain input below, an unassigned value is sent as 0. Assigning SqlInt64.Null
		/// explicitly sends NULL instead, because the flag makes Execute use the stored value.
		/// </summary>
		public SqlInt64 iInvoiceID
		{
			get
			{
			    return _iInvoiceID;
			}
			set
			{
				_iInvoiceID = value;
				_iInvoiceIDSet = true;
			}
		}

		public SqlInt32 DocType
		{
			get
			{
			    return _docType;
			}
			set
			{
				_docType = value;
				_docTypeSet = true;
			}
		}

		public SqlInt64 iOrigLineID
		{
			get
			{
			    return _iOrigLineID;
			}
			set
			{
				_iOrigLineID = value;
				_iOrigLineIDSet = true;
			}
		}

		public SqlInt64 iGrvLineID
		{
			get
			{
			    return _iGrvLineID;
			}
			set
			{
				_iGrvLineID = value;
				_iGrvLineIDSet = true;
			}
		}

		public SqlInt32 iStockCodeID
		{
			get
			{
			    return _iStockCodeID;
			}
			set
			{
				_iStockCodeID = value;
				_iStockCodeIDSet = true;
			}
		}

		/// <summary>
		/// Assigning SqlString.Null raises the flag, so Execute sends NULL. Leaving the property
		/// untouched sends an empty string.
		/// </summary>
		public SqlString cDescription
		{
			get
			{
			    return _cDescription;
			}
			set
			{
				_cDescription = value;
				_cDescriptionSet = true;
			}
		}

		/// <summary>
		/// This is the pattern for all SqlDouble properties: untouched gives 0d, an explicit value
		/// or SqlDouble.Null gives exactly that value.
		/// </summary>
		public SqlDouble fQuantity
		{
			get
			{
			    return _fQuantity;
			}
			set
			{
				_fQuantity = value;
				_fQuantitySet = true;
			}
		}

		public SqlInt32 iUnitsOfMeasureStockingID
		{
			get
			{
			    return _iUnitsOfMeasureStockingID;
			}
			set
			{
				_iUnitsOfMeasureStockingID = value;
				_iUnitsOfMeasureStockingIDSet = true;
			}
		}

		public SqlInt32 iUnitsOfMeasureCategoryID
		{
			get
			{
			    return _iUnitsOfMeasureCategoryID;
			}
			set
			{
				_iUnitsOfMeasureCategoryID = value;
				_iUnitsOfMeasureCategoryIDSet = true;
			}
		}

		public SqlInt32 iUnitsOfMeasureID
		{
			get
			{
			    return _iUnitsOfMeasureID;
			}
			set
			{
				_iUnitsOfMeasureID = value;
				_iUnitsOfMeasureIDSet = true;
			}
		}

		public SqlDouble fQtyChange
		{
			get
			{
			    return _fQtyChange;
			}
			set
			{
				_fQtyChange = value;
				_fQtyChangeSet = true;
			}
		}

		public SqlDouble fQtyToProcess
		{
			get
			{
			    return _fQtyToProcess;
			}
			set
			{
				_fQtyToProcess = value;
				_fQtyToProcessSet = true;
			}
		}

		public SqlDouble fQtyLastProcess
		{
			get
			{
			    return _fQtyLastProcess;
			}
			set
			{
				_fQtyLastProcess = value;
				_fQtyLastProcessSet = true;
			}
		}

		public SqlDouble fQtyProcessed
		{
			get
			{
			    return _fQtyProcessed;
			}
			set
			{
				_fQtyProcessed = value;
				_fQtyProcessedSet = true;
			}
		}

		public SqlDouble fQtyReserved
		{
			get
			{
			    return _fQtyReserved;
			}
			set
			{
				_fQtyReserved = value;
				_fQtyReservedSet = true;
			}
		}

		public SqlDouble fQtyReservedChange
		{
			get
			{
			    return _fQtyReservedChange;
			}
			set
			{
				_fQtyReservedChange = value;
				_fQtyReservedChangeSet = true;
			}
		}

		/// <summary>
		/// Execute gives this parameter Size Int32.MaxValue, as it does for cLineUserFields. The
		/// shorter strings get fixed sizes of 100, 50 or 20.
		/// </summary>
		public SqlString cLineNotes
		{
			get
			{
			    return _cLineNotes;
			}
			set
			{
				_cLineNotes = value;
				_cLineNotesSet = true;
			}
		}

		public SqlDouble fUnitPriceExcl
		{
			get
			{
			    return _fUnitPriceExcl;
			}
			set
			{
				_fUnitPriceExcl = value;
				_fUnitPriceExclSet = true;
			}
		}

		public SqlDouble fUnitPriceIncl
		{
			get
			{
			    return _fUnitPriceIncl;
			}
			set
			{
				_fUnitPriceIncl = value;
				_fUnitPriceInclSet = true;
			}
		}

		public SqlDouble fUnitPriceExclForeign
		{
			get
			{
			    return _fUnitPriceExclForeign;
			}
			set
			{
				_fUnitPriceExclForeign = value;
				_fUnitPriceExclForeignSet = true;
			}
		}

		public SqlDouble fUnitPriceInclForeign
		{
			get
			{
			    return _fUnitPriceInclForeign;
			}
			set
			{
				_fUnitPriceInclForeign = value;
				_fUnitPriceInclForeignSet = true;
			}
		}

		public SqlDouble fUnitCost
		{
			get
			{
			    return _fUnitCost;
			}
			set
			{
				_fUnitCost = value;
				_fUnitCostSet = true;
			}
		}

		public SqlDouble fUnitCostForeign
		{
			get
			{
			    return _fUnitCostForeign;
			}
			set
			{
				_fUnitCostForeign = value;
				_fUnitCostForeignSet = true;
			}
		}

		public SqlDouble fLineDiscount
		{
			get
			{
			    return _fLineDiscount;
			}
			set
			{
				_fLineDiscount = value;
				_fLineDiscountSet = true;
			}
		}

		public SqlInt32 iTaxTypeID
		{
			get
			{
			    return _iTaxTypeID;
			}
			set
			{
				_iTaxTypeID = value;
				_iTaxTypeIDSet = true;
			}
		}

		public SqlDouble fTaxRate
		{
			get
			{
			    return _fTaxRate;
			}
			set
			{
				_fTaxRate = value;
				_fTaxRateSet = true;
			}
		}

		public SqlInt32 iPriceListNameID
		{
			get
			{
			    return _iPriceListNameID;
			}
			set
			{
				_iPriceListNameID = value;
				_iPriceListNameIDSet = true;
			}
		}

		/// <summary>
		/// Untouched SqlBoolean properties reach the procedure as false. Only an explicit
		/// SqlBoolean.Null sends NULL.
		/// </summary>
		public SqlBoolean bIsSerialItem
		{
			get
			{
			    return _bIsSerialItem;
			}
			set
			{
				_bIsSerialItem = value;
				_bIsSerialItemSet = true;
			}
		}

		public SqlBoolean bIsWhseItem
		{
			get
			{
			    return _bIsWhseItem;
			}
			set
			{
				_bIsWhseItem = value;
				_bIsWhseItemSet = true;
			}
		}

		public SqlInt32 iWarehouseID
		{
			get
			{
			    return _iWarehouseID;
			}
			set
			{
				_iWarehouseID = value;
				_iWarehouseIDSet = true;
			}
		}

		public SqlInt64 iJobID
		{
			get
			{
			    return _iJobID;
			}
			set
			{
				_iJobID = value;
				_iJobIDSet = true;
			}
		}

		public SqlDouble fAddCost
		{
			get
			{
			    return _fAddCost;
			}
			set
			{
				_fAddCost = value;
				_fAddCostSet = true;
			}
		}

		public SqlDouble fAddCostForeign
		{
			get
			{
			    return _fAddCostForeign;
			}
			set
			{
				_fAddCostForeign = value;
				_fAddCostForeignSet = true;
			}
		}

		public SqlString cTradeinItem
		{
			get
			{
			    return _cTradeinItem;
			}
			set
			{
				_cTradeinItem = value;
				_cTradeinItemSet = true;
			}
		}

		public SqlInt32 iLineRepID
		{
			get
			{
			    return _iLineRepID;
			}
			set
			{
				_iLineRepID = value;
				_iLineRepIDSet = true;
			}
		}

		public SqlInt32 iLineProjectID
		{
			get
			{
			    return _iLineProjectID;
			}
			set
			{
				_iLineProjectID = value;
				_iLineProjectIDSet = true;
			}
		}

		public SqlInt32 iLedgerAccountID
		{
			get
			{
			    return _iLedgerAccountID;
			}
			set
			{
				_iLedgerAccountID = value;
				_iLedgerAccountIDSet = true;
			}
		}

		public SqlInt32 iModule
		{
			get
			{
			    return _iModule;
			}
			set
			{
				_iModule = value;
				_iModuleSet = true;
			}
		}

		public SqlBoolean bChargeCom
		{
			get
			{
			    return _bChargeCom;
			}
			set
			{
				_bChargeCom = value;
				_bChargeComSet = true;
			}
		}

		public SqlBoolean bIsLotItem
		{
			get
			{
			    return _bIsLotItem;
			}
			set
			{
				_bIsLotItem = value;
				_bIsLotItemSet = true;
			}
		}

		public SqlInt64 iLotID
		{
			get
			{
			    return _iLotID;
			}
			set
			{
				_iLotID = value;
				_iLotIDSet = true;
			}
		}

		public SqlString cLotNumber
		{
			get
			{
			    return _cLotNumber;
			}
			set
			{
				_cLotNumber = value;
				_cLotNumberSet = true;
			}
		}

		/// <summary>
		/// If this is left untouched, Execute sends the local time at execution, not NULL. A caller
		/// that needs NULL must assign SqlDateTime.Null so the flag is raised.
		/// </summary>
		public SqlDateTime dLotExpiryDate
		{
			get
			{
			    return _dLotExpiryDate;
			}
			set
			{
				_dLotExpiryDate = value;
				_dLotExpiryDateSet = true;
			}
		}

		public SqlInt64 iMFPID
		{
			get
			{
			    return _iMFPID;
			}
			set
			{
				_iMFPID = value;
				_iMFPIDSet = true;
			}
		}

		public SqlInt32 iLineID
		{
			get
			{
			    return _iLineID;
			}
			set
			{
				_iLineID = value;
				_iLineIDSet = true;
			}
		}

		public SqlInt64 iLinkedLineID
		{
			get
			{
			    return _iLinkedLineID;
			}
			set
			{
				_iLinkedLineID = value;
				_iLinkedLineIDSet = true;
			}
		}

		public SqlString cLineUserFields
		{
			get
			{
			    return _cLineUserFields;
			}
			set
			{
				_cLineUserFields = value;
				_cLineUserFieldsSet = true;
			}
		}

		public SqlInt32 iBranchID
		{
			get
			{
			    return _iBranchID;
			}
			set
			{
				_iBranchID = value;
				_iBranchIDSet = true;
			}
		}

		public SqlInt32 iUnitPriceOverrideReasonID
		{
			get
			{
			    return _iUnitPriceOverrideReasonID;
			}
			set
			{
				_iUnitPriceOverrideReasonID = value;
				_iUnitPriceOverrideReasonIDSet = true;
			}
		}

		public SqlInt32 iLineDiscountReasonID
		{
			get
			{
			    return _iLineDiscountReasonID;
			}
			set
			{
				_iLineDiscountReasonID = value;
				_iLineDiscountReasonIDSet = true;
			}
		}

		public SqlInt32 iReturnReasonID
		{
			get
			{
			    return _iReturnReasonID;
			}
			set
			{
				_iReturnReasonID = value;
				_iReturnReasonIDSet = true;
			}
		}

		public SqlInt32 iLineDocketMode
		{
			get
			{
			    return _iLineDocketMode;
			}
			set
			{
				_iLineDocketMode = value;
				_iLineDocketModeSet = true;
			}
		}

		public SqlDouble fUnitPriceExclOrig
		{
			get
			{
			    return _fUnitPriceExclOrig;
			}
			set
			{
				_fUnitPriceExclOrig = value;
				_fUnitPriceExclOrigSet = true;
			}
		}

		public SqlDouble fUnitPriceInclOrig
		{
			get
			{
			    return _fUnitPriceInclOrig;
			}
			set
			{
				_fUnitPriceInclOrig = value;
				_fUnitPriceInclOrigSet = true;
			}
		}

		public SqlDouble fUnitPriceExclForeignOrig
		{
			get
			{
			    return _fUnitPriceExclForeignOrig;
			}
			set
			{
				_fUnitPriceExclForeignOrig = value;
				_fUnitPriceExclForeignOrigSet = true;
			}
		}

		public SqlDouble fUnitPriceInclForeignOrig
		{
			get
			{
			    return _fUnitPriceInclForeignOrig;
			}
			set
			{
				_fUnitPriceInclForeignOrig = value;
				_fUnitPriceInclForeignOrigSet = true;
			}
		}

		public SqlInt32 iDeliveryMethodID
		{
			get
			{
			    return _iDeliveryMethodID;
			}
			set
			{
				_iDeliveryMethodID = value;
				_iDeliveryMethodIDSet = true;
			}
		}

		public SqlDouble fQtyDeliver
		{
			get
			{
			    return _fQtyDeliver;
			}
			set
			{
				_fQtyDeliver = value;
				_fQtyDeliverSet = true;
			}
		}

		/// <summary>
		/// Same fallback as dLotExpiryDate. An untouched delivery date is sent as DateTime.Now
		/// taken while the parameter list is built.
		/// </summary>
		public SqlDateTime dDeliveryDate
		{
			get
			{
			    return _dDeliveryDate;
			}
			set
			{
				_dDeliveryDate = value;
				_dDeliveryDateSet = true;
			}
		}

		public SqlInt32 iDeliveryStatus
		{
			get
			{
			    return _iDeliveryStatus;
			}
			set
			{
				_iDeliveryStatus = value;
				_iDeliveryStatusSet = true;
			}
		}

		public SqlBoolean bPromotionApplied
		{
			get
			{
			    return _bPromotionApplied;
			}
			set
			{
				_bPromotionApplied = value;
				_bPromotionAppliedSet = true;
			}
		}

		public SqlDouble fPromotionPriceExcl
		{
			get
			{
			    return _fPromotionPriceExcl;
			}
			set
			{
				_fPromotionPriceExcl = value;
				_fPromotionPriceExclSet = true;
			}
		}

		public SqlDouble fPromotionPriceIncl
		{
			get
			{
			    return _fPromotionPriceIncl;
			}
			set
			{
				_fPromotionPriceIncl = value;
				_fPromotionPriceInclSet = true;
			}
		}

		public SqlString cPromotionCode
		{
			get
			{
			    return _cPromotionCode;
			}
			set
			{
				_cPromotionCode = value;
				_cPromotionCodeSet = true;
			}
		}

		public SqlDouble fLength
		{
			get
			{
			    return _fLength;
			}
			set
			{
				_fLength = value;
				_fLengthSet = true;
			}
		}

		public SqlDouble fWidth
		{
			get
			{
			    return _fWidth;
			}
			set
			{
				_fWidth = value;
				_fWidthSet = true;
			}
		}

		public SqlDouble fHeight
		{
			get
			{
			    return _fHeight;
			}
			set
			{
				_fHeight = value;
				_fHeightSet = true;
			}
		}

		public SqlInt32 iPieces
		{
			get
			{
			    return _iPieces;
			}
			set
			{
				_iPieces = value;
				_iPiecesSet = true;
			}
		}

		public SqlInt32 iPiecesToProcess
		{
			get
			{
			    return _iPiecesToProcess;
			}
			set
			{
				_iPiecesToProcess = value;
				_iPiecesToProcessSet = true;
			}
		}

		public SqlInt32 iPiecesLastProcess
		{
			get
			{
			    return _iPiecesLastProcess;
			}
			set
			{
				_iPiecesLastProcess = value;
				_iPiecesLastProcessSet = true;
			}
		}

		public SqlInt32 iPiecesProcessed
		{
			get
			{
			    return _iPiecesProcessed;
			}
			set
			{
				_iPiecesProcessed = value;
				_iPiecesProcessedSet = true;
			}
		}

		public SqlInt32 iPiecesReserved
		{
			get
			{
			    return _iPiecesReserved;
			}
			set
			{
				_iPiecesReserved = value;
				_iPiecesReservedSet = true;
			}
		}

		public SqlInt32 iPiecesDeliver
		{
			get
			{
			    return _iPiecesDeliver;
			}
			set
			{
				_iPiecesDeliver = value;
				_iPiecesDeliverSet = true;
			}
		}

		public SqlDouble fQuantityUR
		{
			get
			{
			    return _fQuantityUR;
			}
			set
			{
				_fQuantityUR = value;
				_fQuantityURSet = true;
			}
		}

		public SqlDouble fQtyChangeUR
		{
			get
			{
			    return _fQtyChangeUR;
			}
			set
			{
				_fQtyChangeUR = value;
				_fQtyChangeURSet = true;
			}
		}

		public SqlDouble fQtyToProcessUR
		{
			get
			{
			    return _fQtyToProcessUR;
			}
			set
			{
				_fQtyToProcessUR = value;
				_fQtyToProcessURSet = true;
			}
		}

		public SqlDouble fQtyLastProcessUR
		{
			get
			{
			    return _fQtyLastProcessUR;
			}
			set
			{
				_fQtyLastProcessUR = value;
				_fQtyLastProcessURSet = true;
			}
		}

		public SqlDouble fQtyProcessedUR
		{
			get
			{
			    return _fQtyProcessedUR;
			}
			set
			{
				_fQtyProcessedUR = value;
				_fQtyProcessedURSet = true;
			}
		}

		public SqlDouble fQtyReservedUR
		{
			get
			{
			    return _fQtyReservedUR;
			}
			set
			{
				_fQtyReservedUR = value;
				_fQtyReservedURSet = true;
			}
		}

		public SqlDouble fQtyReservedChangeUR
		{
			get
			{
			    return _fQtyReservedChangeUR;
			}
			set
			{
				_fQtyReservedChangeUR = value;
				_fQtyReservedChangeURSet = true;
			}
		}

		public SqlDouble fQtyDeliverUR
		{
			get
			{
			    return _fQtyDeliverUR;
			}
			set
			{
				_fQtyDeliverUR = value;
				_fQtyDeliverURSet = true;
			}
		}

		public SqlInt32 iSalesWhseID
		{
			get
			{
			    return _iSalesWhseID;
			}
			set
			{
				_iSalesWhseID = value;
				_iSalesWhseIDSet = true;
			}
		}

		public SqlInt32 iAttributeGroupID
		{
			get
			{
			    return _iAttributeGroupID;
			}
			set
			{
				_iAttributeGroupID = value;
				_iAttributeGroupIDSet = true;
			}
		}

		/// <summary>
		/// The setter stores the reference it is given. Clone copies that reference, so a clone and
		/// its source hold the same SqlXml instance.
		/// </summary>
		public SqlXml xAttribute
		{
			get
			{
			    return _xAttribute;
			}
			set
			{
				_xAttribute = value;
				_xAttributeSet = true;
			}
		}

		public SqlInt32 iMajorIndustryCodeID
		{
			get
			{
			    return _iMajorIndustryCodeID;
			}
			set
			{
				_iMajorIndustryCodeID = value;
				_iMajorIndustryCodeIDSet = true;
			}
		}

		public SqlInt32 iCancellationReasonID
		{
			get
			{
			    return _iCancellationReasonID;
			}
			set
			{
				_iCancellationReasonID = value;
				_iCancellationReasonIDSet = true;
			}
		}

		public SqlInt32 iStockBinLocationID
		{
			get
			{
			    return _iStockBinLocationID;
			}
			set
			{
				_iStockBinLocationID = value;
				_iStockBinLocationIDSet = true;
			}
		}

		/// <summary>
		/// Same handling as xAttribute. Untouched means Execute sends a null Value, and an explicit
		/// assignment sends the given SqlXml.
		/// </summary>
		public SqlXml xBinLocations
		{
			get
			{
			    return _xBinLocations;
			}
			set
			{
				_xBinLocations = value;
				_xBinLocationsSet = true;
			}
		}

		/// <summary>
		/// Float parameter like the other prices, with a 0d fallback when untouched.
		/// </summary>
		public SqlDouble fRecommendedRetailPrice
		{
			get
			{
			    return _fRecommendedRetailPrice;
			}
			set
			{
				_fRecommendedRetailPrice = value;
				_fRecommendedRetailPriceSet = true;
			}
		}
		#region ---------- Execute ----------
		
		public virtual void Execute()
		{
			// One command per call, always disposed in the finally block. The connection itself is
			// never closed or disposed here.
			SqlCommand _cmd = new SqlCommand();
			// Reset so that a run which returns no code does not report the previous run's code.
			_returnValue = 0;
			// Attaches the ambient transaction if one exists. It is assigned again just before
			// execution.
			if (DatabaseContext.DBTransaction != null)
				_cmd.Transaction = DatabaseContext.DBTransaction;
			// The connection belongs to DatabaseContext. Execute only opens it when it is Closed
			// and leaves it in whatever state it ends up in.
			SqlConnection _conn = DatabaseContext.DBConnection;

			try
			{
				_cmd.Connection = _conn;
				// The name is passed as given with CommandType.StoredProcedure. SqlClient matches
				// parameters to the procedure by their @ names, not by the order they are added.
				_cmd.CommandText = "[dbo].[_bspInvoiceStoreLines]";
				_cmd.CommandType = CommandType.StoredProcedure;
				_cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;
				

                // Receives the procedure's RETURN status. It is read only after ExecuteNonQuery,
                // and only a non-null, non-DBNull value replaces the 0 set above.
                SqlParameter _retval = _cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                _retval.Direction = ParameterDirection.ReturnValue;

				// The local SqlParameter variables reuse the names of the protected fields (here
				// _idInvoiceLines) and hide them inside this try block. That is why the tests
				// below read the public properties, and why the readback at the end assigns the
				// property.
				SqlParameter _idInvoiceLines = _cmd.Parameters.Add("@idInvoiceLines", SqlDbType.BigInt);
				// When the caller (or an earlier Execute) has set the id, it is both sent and read
				// back. Otherwise it is only read back.
				if (_idInvoiceLinesSet)
				{
					_idInvoiceLines.Direction = ParameterDirection.InputOutput;
				}
				else 
				{
					_idInvoiceLines.Direction = ParameterDirection.Output;
				}

				// Example: untouched gives flag false and Null, so 0 is sent. An explicit
				// SqlInt64.Null gives flag true, so the Null SqlInt64 is sent and SqlClient passes
				// it as NULL. A value of 42 is sent as 42.
				if (_idInvoiceLinesSet || !idInvoiceLines.IsNull)
				{
				    _idInvoiceLines.Value = idInvoiceLines;
				}
				else
				{
					// Even when the direction is pure Output, a value is placed on the parameter.
					_idInvoiceLines.Value = 0;
				}
				
				// All plain Input parameters follow this shape: add with the SQL type matching the
				// property's Sql type, set Input, then send the property or a type-specific
				// fallback.
				SqlParameter _iInvoiceID = _cmd.Parameters.Add("@iInvoiceID", SqlDbType.BigInt);
				_iInvoiceID.Direction = ParameterDirection.Input;

				if (_iInvoiceIDSet || !iInvoiceID.IsNull)
				{
				    _iInvoiceID.Value = iInvoiceID;
				}
				else
				{
					_iInvoiceID.Value = 0;
				}
				
				// The local _DocType differs in case from the field _docType, so no hiding happens
				// here. The test still reads the DocType property.
				SqlParameter _DocType = _cmd.Parameters.Add("@DocType", SqlDbType.Int);
				_DocType.Direction = ParameterDirection.Input;

				if (_docTypeSet || !DocType.IsNull)
				{
				    _DocType.Value = DocType;
				}
				else
				{
					_DocType.Value = 0;
				}
				
				SqlParameter _iOrigLineID = _cmd.Parameters.Add("@iOrigLineID", SqlDbType.BigInt);
				_iOrigLineID.Direction = ParameterDirection.Input;

				if (_iOrigLineIDSet || !iOrigLineID.IsNull)
				{
				    _iOrigLineID.Value = iOrigLineID;
				}
				else
				{
					_iOrigLineID.Value = 0;
				}
				
				SqlParameter _iGrvLineID = _cmd.Parameters.Add("@iGrvLineID", SqlDbType.BigInt);
				_iGrvLineID.Direction = ParameterDirection.Input;

				if (_iGrvLineIDSet || !iGrvLineID.IsNull)
				{
				    _iGrvLineID.Value = iGrvLineID;
				}
				else
				{
					_iGrvLineID.Value = 0;
				}
				
				SqlParameter _iStockCodeID = _cmd.Parameters.Add("@iStockCodeID", SqlDbType.Int);
				_iStockCodeID.Direction = ParameterDirection.Input;

				if (_iStockCodeIDSet || !iStockCodeID.IsNull)
				{
				    _iStockCodeID.Value = iStockCodeID;
				}
				else
				{
					_iStockCodeID.Value = 0;
				}
				
				// VarChar parameter with a declared Size of 100. The SqlString is passed as the
				// value.
				SqlParameter _cDescription = _cmd.Parameters.Add("@cDescription", SqlDbType.VarChar);
				_cDescription.Direction = ParameterDirection.Input;
				_cDescription.Size = 100;

				if (_cDescriptionSet || !cDescription.IsNull)
				{
				    _cDescription.Value = cDescription;
				}
				else
				{
					// An untouched description is sent as an empty string, not NULL. Callers that
					// need NULL must assign SqlString.Null.
					_cDescription.Value = string.Empty;
				}
				
				// Every Float parameter in this method sets Precision 15 and Scale 0 in the same
				// way.
				SqlParameter _fQuantity = _cmd.Parameters.Add("@fQuantity", SqlDbType.Float);
				_fQuantity.Direction = ParameterDirection.Input;
				_fQuantity.Precision = 15;
				_fQuantity.Scale = 0;

				if (_fQuantitySet || !fQuantity.IsNull)
				{
				    _fQuantity.Value = fQuantity;
				}
				else
				{
					// The fallback is written as 0d so the boxed value is a double, matching the
					// Float type. The integer parameters box an int 0 instead.
					_fQuantity.Value = 0d;
				}
				
				SqlParameter _iUnitsOfMeasureStockingID = _cmd.Parameters.Add("@iUnitsOfMeasureStockingID", SqlDbType.Int);
				_iUnitsOfMeasureStockingID.Direction = ParameterDirection.Input;

				if (_iUnitsOfMeasureStockingIDSet || !iUnitsOfMeasureStockingID.IsNull)
				{
				    _iUnitsOfMeasureStockingID.Value = iUnitsOfMeasureStockingID;
				}
				else
				{
					_iUnitsOfMeasureStockingID.Value = 0;
				}
				
				SqlParameter _iUnitsOfMeasureCategoryID = _cmd.Parameters.Add("@iUnitsOfMeasureCategoryID", SqlDbType.Int);
				_iUnitsOfMeasureCategoryID.Direction = ParameterDirection.Input;

				if (_iUnitsOfMeasureCategoryIDSet || !iUnitsOfMeasureCategoryID.IsNull)
				{
				    _iUnitsOfMeasureCategoryID.Value = iUnitsOfMeasureCategoryID;
				}
				else
				{
					_iUnitsOfMeasureCategoryID.Value = 0;
				}
				
				SqlParameter _iUnitsOfMeasureID = _cmd.Parameters.Add("@iUnitsOfMeasureID", SqlDbType.Int);
				_iUnitsOfMeasureID.Direction = ParameterDirection.Input;

				if (_iUnitsOfMeasureIDSet || !iUnitsOfMeasureID.IsNull)
				{
				    _iUnitsOfMeasureID.Value = iUnitsOfMeasureID;
				}
				else
				{
					_iUnitsOfMeasureID.Value = 0;
				}
				
				SqlParameter _fQtyChange = _cmd.Parameters.Add("@fQtyChange", SqlDbType.Float);
				_fQtyChange.Direction = ParameterDirection.Input;
				_fQtyChange.Precision = 15;
				_fQtyChange.Scale = 0;

				if (_fQtyChangeSet || !fQtyChange.IsNull)
				{
				    _fQtyChange.Value = fQtyChange;
				}
				else
				{
					_fQtyChange.Value = 0d;
				}
				
				SqlParameter _fQtyToProcess = _cmd.Parameters.Add("@fQtyToProcess", SqlDbType.Float);
				_fQtyToProcess.Direction = ParameterDirection.Input;
				_fQtyToProcess.Precision = 15;
				_fQtyToProcess.Scale = 0;

				if (_fQtyToProcessSet || !fQtyToProcess.IsNull)
				{
				    _fQtyToProcess.Value = fQtyToProcess;
				}
				else
				{
					_fQtyToProcess.Value = 0d;
				}
				
				SqlParameter _fQtyLastProcess = _cmd.Parameters.Add("@fQtyLastProcess", SqlDbType.Float);
				_fQtyLastProcess.Direction = ParameterDirection.Input;
				_fQtyLastProcess.Precision = 15;
				_fQtyLastProcess.Scale = 0;

				if (_fQtyLastProcessSet || !fQtyLastProcess.IsNull)
				{
				    _fQtyLastProcess.Value = fQtyLastProcess;
				}
				else
				{
					_fQtyLastProcess.Value = 0d;
				}
				
				SqlParameter _fQtyProcessed = _cmd.Parameters.Add("@fQtyProcessed", SqlDbType.Float);
				_fQtyProcessed.Direction = ParameterDirection.Input;
				_fQtyProcessed.Precision = 15;
				_fQtyProcessed.Scale = 0;

				if (_fQtyProcessedSet || !fQtyProcessed.IsNull)
				{
				    _fQtyProcessed.Value = fQtyProcessed;
				}
				else
				{
					_fQtyProcessed.Value = 0d;
				}
				
				SqlParameter _fQtyReserved = _cmd.Parameters.Add("@fQtyReserved", SqlDbType.Float);
				_fQtyReserved.Direction = ParameterDirection.Input;
				_fQtyReserved.Precision = 15;
				_fQtyReserved.Scale = 0;

				if (_fQtyReservedSet || !fQtyReserved.IsNull)
				{
				    _fQtyReserved.Value = fQtyReserved;
				}
				else
				{
					_fQtyReserved.Value = 0d;
				}
				
				SqlParameter _fQtyReservedChange = _cmd.Parameters.Add("@fQtyReservedChange", SqlDbType.Float);
				_fQtyReservedChange.Direction = ParameterDirection.Input;
				_fQtyReservedChange.Precision = 15;
				_fQtyReservedChange.Scale = 0;

				if (_fQtyReservedChangeSet || !fQtyReservedChange.IsNull)
				{
				    _fQtyReservedChange.Value = fQtyReservedChange;
				}
				else
				{
					_fQtyReservedChange.Value = 0d;
				}
				
				SqlParameter _cLineNotes = _cmd.Parameters.Add("@cLineNotes", SqlDbType.VarChar);
				_cLineNotes.Direction = ParameterDirection.Input;
				// Notes are the first of the two strings given Size Int32.MaxValue.
				// cLineUserFields below is the other.
				_cLineNotes.Size = Int32.MaxValue;

				if (_cLineNotesSet || !cLineNotes.IsNull)
				{
				    _cLineNotes.Value = cLineNotes;
				}
				else
				{
					_cLineNotes.Value = string.Empty;
				}
				
				SqlParameter _fUnitPriceExcl = _cmd.Parameters.Add("@fUnitPriceExcl", SqlDbType.Float);
				_fUnitPriceExcl.Direction = ParameterDirection.Input;
				_fUnitPriceExcl.Precision = 15;
				_fUnitPriceExcl.Scale = 0;

				if (_fUnitPriceExclSet || !fUnitPriceExcl.IsNull)
				{
				    _fUnitPriceExcl.Value = fUnitPriceExcl;
				}
				else
				{
					_fUnitPriceExcl.Value = 0d;
				}
				
				SqlParameter _fUnitPriceIncl = _cmd.Parameters.Add("@fUnitPriceIncl", SqlDbType.Float);
				_fUnitPriceIncl.Direction = ParameterDirection.Input;
				_fUnitPriceIncl.Precision = 15;
				_fUnitPriceIncl.Scale = 0;

				if (_fUnitPriceInclSet || !fUnitPriceIncl.IsNull)
				{
				    _fUnitPriceIncl.Value = fUnitPriceIncl;
				}
				else
				{
					_fUnitPriceIncl.Value = 0d;
				}
				
				SqlParameter _fUnitPriceExclForeign = _cmd.Parameters.Add("@fUnitPriceExclForeign", SqlDbType.Float);
				_fUnitPriceExclForeign.Direction = ParameterDirection.Input;
				_fUnitPriceExclForeign.Precision = 15;
				_fUnitPriceExclForeign.Scale = 0;

				if (_fUnitPriceExclForeignSet || !fUnitPriceExclForeign.IsNull)
				{
				    _fUnitPriceExclForeign.Value = fUnitPriceExclForeign;
				}
				else
				{
					_fUnitPriceExclForeign.Value = 0d;
				}
				
				SqlParameter _fUnitPriceInclForeign = _cmd.Parameters.Add("@fUnitPriceInclForeign", SqlDbType.Float);
				_fUnitPriceInclForeign.Direction = ParameterDirection.Input;
				_fUnitPriceInclForeign.Precision = 15;
				_fUnitPriceInclForeign.Scale = 0;

				if (_fUnitPriceInclForeignSet || !fUnitPriceInclForeign.IsNull)
				{
				    _fUnitPriceInclForeign.Value = fUnitPriceInclForeign;
				}
				else
				{
					_fUnitPriceInclForeign.Value = 0d;
				}
				
				SqlParameter _fUnitCost = _cmd.Parameters.Add("@fUnitCost", SqlDbType.Float);
				_fUnitCost.Direction = ParameterDirection.Input;
				_fUnitCost.Precision = 15;
				_fUnitCost.Scale = 0;

				if (_fUnitCostSet || !fUnitCost.IsNull)
				{
				    _fUnitCost.Value = fUnitCost;
				}
				else
				{
					_fUnitCost.Value = 0d;
				}
				
				SqlParameter _fUnitCostForeign = _cmd.Parameters.Add("@fUnitCostForeign", SqlDbType.Float);
				_fUnitCostForeign.Direction = ParameterDirection.Input;
				_fUnitCostForeign.Precision = 15;
				_fUnitCostForeign.Scale = 0;

				if (_fUnitCostForeignSet || !fUnitCostForeign.IsNull)
				{
				    _fUnitCostForeign.Value = fUnitCostForeign;
				}
				else
				{
					_fUnitCostForeign.Value = 0d;
				}
				
				SqlParameter _fLineDiscount = _cmd.Parameters.Add("@fLineDiscount", SqlDbType.Float);
				_fLineDiscount.Direction = ParameterDirection.Input;
				_fLineDiscount.Precision = 15;
				_fLineDiscount.Scale = 0;

				if (_fLineDiscountSet || !fLineDiscount.IsNull)
				{
				    _fLineDiscount.Value = fLineDiscount;
				}
				else
				{
					_fLineDiscount.Value = 0d;
				}
				
				SqlParameter _iTaxTypeID = _cmd.Parameters.Add("@iTaxTypeID", SqlDbType.Int);
				_iTaxTypeID.Direction = ParameterDirection.Input;

				if (_iTaxTypeIDSet || !iTaxTypeID.IsNull)
				{
				    _iTaxTypeID.Value = iTaxTypeID;
				}
				else
				{
					_iTaxTypeID.Value = 0;
				}
				
				SqlParameter _fTaxRate = _cmd.Parameters.Add("@fTaxRate", SqlDbType.Float);
				_fTaxRate.Direction = ParameterDirection.Input;
				_fTaxRate.Precision = 15;
				_fTaxRate.Scale = 0;

				if (_fTaxRateSet || !fTaxRate.IsNull)
				{
				    _fTaxRate.Value = fTaxRate;
				}
				else
				{
					_fTaxRate.Value = 0d;
				}
				
				SqlParameter _iPriceListNameID = _cmd.Parameters.Add("@iPriceListNameID", SqlDbType.Int);
				_iPriceListNameID.Direction = ParameterDirection.Input;

				if (_iPriceListNameIDSet || !iPriceListNameID.IsNull)
				{
				    _iPriceListNameID.Value = iPriceListNameID;
				}
				else
				{
					_iPriceListNameID.Value = 0;
				}
				
				// Bit parameters fall back to the boxed bool false when untouched.
				SqlParameter _bIsSerialItem = _cmd.Parameters.Add("@bIsSerialItem", SqlDbType.Bit);
				_bIsSerialItem.Direction = ParameterDirection.Input;

				if (_bIsSerialItemSet || !bIsSerialItem.IsNull)
				{
				    _bIsSerialItem.Value = bIsSerialItem;
				}
				else
				{
					_bIsSerialItem.Value = false;
				}
				
				SqlParameter _bIsWhseItem = _cmd.Parameters.Add("@bIsWhseItem", SqlDbType.Bit);
				_bIsWhseItem.Direction = ParameterDirection.Input;

				if (_bIsWhseItemSet || !bIsWhseItem.IsNull)
				{
				    _bIsWhseItem.Value = bIsWhseItem;
				}
				else
				{
					_bIsWhseItem.Value = false;
				}
				
				SqlParameter _iWarehouseID = _cmd.Parameters.Add("@iWarehouseID", SqlDbType.Int);
				_iWarehouseID.Direction = ParameterDirection.Input;

				if (_iWarehouseIDSet || !iWarehouseID.IsNull)
				{
				    _iWarehouseID.Value = iWarehouseID;
				}
				else
				{
					_iWarehouseID.Value = 0;
				}
				
				SqlParameter _iJobID = _cmd.Parameters.Add("@iJobID", SqlDbType.BigInt);
				_iJobID.Direction = ParameterDirection.Input;

				if (_iJobIDSet || !iJobID.IsNull)
				{
				    _iJobID.Value = iJobID;
				}
				else
				{
					_iJobID.Value = 0;
				}
				
				SqlParameter _fAddCost = _cmd.Parameters.Add("@fAddCost", SqlDbType.Float);
				_fAddCost.Direction = ParameterDirection.Input;
				_fAddCost.Precision = 15;
				_fAddCost.Scale = 0;

				if (_fAddCostSet || !fAddCost.IsNull)
				{
				    _fAddCost.Value = fAddCost;
				}
				else
				{
					_fAddCost.Value = 0d;
				}
				
				SqlParameter _fAddCostForeign = _cmd.Parameters.Add("@fAddCostForeign", SqlDbType.Float);
				_fAddCostForeign.Direction = ParameterDirection.Input;
				_fAddCostForeign.Precision = 15;
				_fAddCostForeign.Scale = 0;

				if (_fAddCostForeignSet || !fAddCostForeign.IsNull)
				{
				    _fAddCostForeign.Value = fAddCostForeign;
				}
				else
				{
					_fAddCostForeign.Value = 0d;
				}
				
				// Trade-in item is VarChar with Size 20, the same size as cPromotionCode.
				SqlParameter _cTradeinItem = _cmd.Parameters.Add("@cTradeinItem", SqlDbType.VarChar);
				_cTradeinItem.Direction = ParameterDirection.Input;
				_cTradeinItem.Size = 20;

				if (_cTradeinItemSet || !cTradeinItem.IsNull)
				{
				    _cTradeinItem.Value = cTradeinItem;
				}
				else
				{
					_cTradeinItem.Value = string.Empty;
				}
				
				SqlParameter _iLineRepID = _cmd.Parameters.Add("@iLineRepID", SqlDbType.Int);
				_iLineRepID.Direction = ParameterDirection.Input;

				if (_iLineRepIDSet || !iLineRepID.IsNull)
				{
				    _iLineRepID.Value = iLineRepID;
				}
				else
				{
					_iLineRepID.Value = 0;
				}
				
				SqlParameter _iLineProjectID = _cmd.Parameters.Add("@iLineProjectID", SqlDbType.Int);
				_iLineProjectID.Direction = ParameterDirection.Input;

				if (_iLineProjectIDSet || !iLineProjectID.IsNull)
				{
				    _iLineProjectID.Value = iLineProjectID;
				}
				else
				{
					_iLineProjectID.Value = 0;
				}
				
				SqlParameter _iLedgerAccountID = _cmd.Parameters.Add("@iLedgerAccountID", SqlDbType.Int);
				_iLedgerAccountID.Direction = ParameterDirection.Input;

				if (_iLedgerAccountIDSet || !iLedgerAccountID.IsNull)
				{
				    _iLedgerAccountID.Value = iLedgerAccountID;
				}
				else
				{
					_iLedgerAccountID.Value = 0;
				}
				
				SqlParameter _iModule = _cmd.Parameters.Add("@iModule", SqlDbType.Int);
				_iModule.Direction = ParameterDirection.Input;

				if (_iModuleSet || !iModule.IsNull)
				{
				    _iModule.Value = iModule;
				}
				else
				{
					_iModule.Value = 0;
				}
				
				SqlParameter _bChargeCom = _cmd.Parameters.Add("@bChargeCom", SqlDbType.Bit);
				_bChargeCom.Direction = ParameterDirection.Input;

				if (_bChargeComSet || !bChargeCom.IsNull)
				{
				    _bChargeCom.Value = bChargeCom;
				}
				else
				{
					_bChargeCom.Value = false;
				}
				
				SqlParameter _bIsLotItem = _cmd.Parameters.Add("@bIsLotItem", SqlDbType.Bit);
				_bIsLotItem.Direction = ParameterDirection.Input;

				if (_bIsLotItemSet || !bIsLotItem.IsNull)
				{
				    _bIsLotItem.Value = bIsLotItem;
				}
				else
				{
					_bIsLotItem.Value = false;
				}
				
				SqlParameter _iLotID = _cmd.Parameters.Add("@iLotID", SqlDbType.BigInt);
				_iLotID.Direction = ParameterDirection.Input;

				if (_iLotIDSet || !iLotID.IsNull)
				{
				    _iLotID.Value = iLotID;
				}
				else
				{
					_iLotID.Value = 0;
				}
				
				SqlParameter _cLotNumber = _cmd.Parameters.Add("@cLotNumber", SqlDbType.VarChar);
				_cLotNumber.Direction = ParameterDirection.Input;
				// Lot number is VarChar with Size 50.
				_cLotNumber.Size = 50;

				if (_cLotNumberSet || !cLotNumber.IsNull)
				{
				    _cLotNumber.Value = cLotNumber;
				}
				else
				{
					_cLotNumber.Value = string.Empty;
				}
				
				SqlParameter _dLotExpiryDate = _cmd.Parameters.Add("@dLotExpiryDate", SqlDbType.DateTime);
				_dLotExpiryDate.Direction = ParameterDirection.Input;

				if (_dLotExpiryDateSet || !dLotExpiryDate.IsNull)
				{
				    _dLotExpiryDate.Value = dLotExpiryDate;
				}
				else
				{
					// Example: a caller that never touches dLotExpiryDate sends whatever
					// DateTime.Now returns at this moment, so two Executes of the same instance
					// send different dates.
					_dLotExpiryDate.Value = DateTime.Now;
				}
				
				SqlParameter _iMFPID = _cmd.Parameters.Add("@iMFPID", SqlDbType.BigInt);
				_iMFPID.Direction = ParameterDirection.Input;

				if (_iMFPIDSet || !iMFPID.IsNull)
				{
				    _iMFPID.Value = iMFPID;
				}
				else
				{
					_iMFPID.Value = 0;
				}
				
				// This id is Int, unlike the BigInt line identifiers around it, matching its
				// SqlInt32 property.
				SqlParameter _iLineID = _cmd.Parameters.Add("@iLineID", SqlDbType.Int);
				_iLineID.Direction = ParameterDirection.Input;

				if (_iLineIDSet || !iLineID.IsNull)
				{
				    _iLineID.Value = iLineID;
				}
				else
				{
					_iLineID.Value = 0;
				}
				
				SqlParameter _iLinkedLineID = _cmd.Parameters.Add("@iLinkedLineID", SqlDbType.BigInt);
				_iLinkedLineID.Direction = ParameterDirection.Input;

				if (_iLinkedLineIDSet || !iLinkedLineID.IsNull)
				{
				    _iLinkedLineID.Value = iLinkedLineID;
				}
				else
				{
					_iLinkedLineID.Value = 0;
				}
				
				// User fields use the same large Size as cLineNotes and also fall back to an empty
				// string.
				SqlParameter _cLineUserFields = _cmd.Parameters.Add("@cLineUserFields", SqlDbType.VarChar);
				_cLineUserFields.Direction = ParameterDirection.Input;
				_cLineUserFields.Size = Int32.MaxValue;

				if (_cLineUserFieldsSet || !cLineUserFields.IsNull)
				{
				    _cLineUserFields.Value = cLineUserFields;
				}
				else
				{
					_cLineUserFields.Value = string.Empty;
				}
				
				SqlParameter _iBranchID = _cmd.Parameters.Add("@iBranchID", SqlDbType.Int);
				_iBranchID.Direction = ParameterDirection.Input;

				if (_iBranchIDSet || !iBranchID.IsNull)
				{
				    _iBranchID.Value = iBranchID;
				}
				else
				{
					_iBranchID.Value = 0;
				}
				
				SqlParameter _iUnitPriceOverrideReasonID = _cmd.Parameters.Add("@iUnitPriceOverrideReasonID", SqlDbType.Int);
				_iUnitPriceOverrideReasonID.Direction = ParameterDirection.Input;

				if (_iUnitPriceOverrideReasonIDSet || !iUnitPriceOverrideReasonID.IsNull)
				{
				    _iUnitPriceOverrideReasonID.Value = iUnitPriceOverrideReasonID;
				}
				else
				{
					_iUnitPriceOverrideReasonID.Value = 0;
				}
				
				SqlParameter _iLineDiscountReasonID = _cmd.Parameters.Add("@iLineDiscountReasonID", SqlDbType.Int);
				_iLineDiscountReasonID.Direction = ParameterDirection.Input;

				if (_iLineDiscountReasonIDSet || !iLineDiscountReasonID.IsNull)
				{
				    _iLineDiscountReasonID.Value = iLineDiscountReasonID;
				}
				else
				{
					_iLineDiscountReasonID.Value = 0;
				}
				
				SqlParameter _iReturnReasonID = _cmd.Parameters.Add("@iReturnReasonID", SqlDbType.Int);
				_iReturnReasonID.Direction = ParameterDirection.Input;

				if (_iReturnReasonIDSet || !iReturnReasonID.IsNull)
				{
				    _iReturnReasonID.Value = iReturnReasonID;
				}
				else
				{
					_iReturnReasonID.Value = 0;
				}
				
				SqlParameter _iLineDocketMode = _cmd.Parameters.Add("@iLineDocketMode", SqlDbType.Int);
				_iLineDocketMode.Direction = ParameterDirection.Input;

				if (_iLineDocketModeSet || !iLineDocketMode.IsNull)
				{
				    _iLineDocketMode.Value = iLineDocketMode;
				}
				else
				{
					_iLineDocketMode.Value = 0;
				}
				
				// The four Orig price parameters mirror the four current price parameters above,
				// with the same Float setup and 0d fallback.
				SqlParameter _fUnitPriceExclOrig = _cmd.Parameters.Add("@fUnitPriceExclOrig", SqlDbType.Float);
				_fUnitPriceExclOrig.Direction = ParameterDirection.Input;
				_fUnitPriceExclOrig.Precision = 15;
				_fUnitPriceExclOrig.Scale = 0;

				if (_fUnitPriceExclOrigSet || !fUnitPriceExclOrig.IsNull)
				{
				    _fUnitPriceExclOrig.Value = fUnitPriceExclOrig;
				}
				else
				{
					_fUnitPriceExclOrig.Value = 0d;
				}
				
				SqlParameter _fUnitPriceInclOrig = _cmd.Parameters.Add("@fUnitPriceInclOrig", SqlDbType.Float);
				_fUnitPriceInclOrig.Direction = ParameterDirection.Input;
				_fUnitPriceInclOrig.Precision = 15;
				_fUnitPriceInclOrig.Scale = 0;

				if (_fUnitPriceInclOrigSet || !fUnitPriceInclOrig.IsNull)
				{
				    _fUnitPriceInclOrig.Value = fUnitPriceInclOrig;
				}
				else
				{
					_fUnitPriceInclOrig.Value = 0d;
				}
				
				SqlParameter _fUnitPriceExclForeignOrig = _cmd.Parameters.Add("@fUnitPriceExclForeignOrig", SqlDbType.Float);
				_fUnitPriceExclForeignOrig.Direction = ParameterDirection.Input;
				_fUnitPriceExclForeignOrig.Precision = 15;
				_fUnitPriceExclForeignOrig.Scale = 0;

				if (_fUnitPriceExclForeignOrigSet || !fUnitPriceExclForeignOrig.IsNull)
				{
				    _fUnitPriceExclForeignOrig.Value = fUnitPriceExclForeignOrig;
				}
				else
				{
					_fUnitPriceExclForeignOrig.Value = 0d;
				}
				
				SqlParameter _fUnitPriceInclForeignOrig = _cmd.Parameters.Add("@fUnitPriceInclForeignOrig", SqlDbType.Float);
				_fUnitPriceInclForeignOrig.Direction = ParameterDirection.Input;
				_fUnitPriceInclForeignOrig.Precision = 15;
				_fUnitPriceInclForeignOrig.Scale = 0;

				if (_fUnitPriceInclForeignOrigSet || !fUnitPriceInclForeignOrig.IsNull)
				{
				    _fUnitPriceInclForeignOrig.Value = fUnitPriceInclForeignOrig;
				}
				else
				{
					_fUnitPriceInclForeignOrig.Value = 0d;
				}
				
				SqlParameter _iDeliveryMethodID = _cmd.Parameters.Add("@iDeliveryMethodID", SqlDbType.Int);
				_iDeliveryMethodID.Direction = ParameterDirection.Input;

				if (_iDeliveryMethodIDSet || !iDeliveryMethodID.IsNull)
				{
				    _iDeliveryMethodID.Value = iDeliveryMethodID;
				}
				else
				{
					_iDeliveryMethodID.Value = 0;
				}
				
				SqlParameter _fQtyDeliver = _cmd.Parameters.Add("@fQtyDeliver", SqlDbType.Float);
				_fQtyDeliver.Direction = ParameterDirection.Input;
				_fQtyDeliver.Precision = 15;
				_fQtyDeliver.Scale = 0;

				if (_fQtyDeliverSet || !fQtyDeliver.IsNull)
				{
				    _fQtyDeliver.Value = fQtyDeliver;
				}
				else
				{
					_fQtyDeliver.Value = 0d;
				}
				
				SqlParameter _dDeliveryDate = _cmd.Parameters.Add("@dDeliveryDate", SqlDbType.DateTime);
				_dDeliveryDate.Direction = ParameterDirection.Input;

				if (_dDeliveryDateSet || !dDeliveryDate.IsNull)
				{
				    _dDeliveryDate.Value = dDeliveryDate;
				}
				else
				{
					// Same fallback as @dLotExpiryDate: the current local time, not NULL.
					_dDeliveryDate.Value = DateTime.Now;
				}
				
				SqlParameter _iDeliveryStatus = _cmd.Parameters.Add("@iDeliveryStatus", SqlDbType.Int);
				_iDeliveryStatus.Direction = ParameterDirection.Input;

				if (_iDeliveryStatusSet || !iDeliveryStatus.IsNull)
				{
				    _iDeliveryStatus.Value = iDeliveryStatus;
				}
				else
				{
					_iDeliveryStatus.Value = 0;
				}
				
				SqlParameter _bPromotionApplied = _cmd.Parameters.Add("@bPromotionApplied", SqlDbType.Bit);
				_bPromotionApplied.Direction = ParameterDirection.Input;

				if (_bPromotionAppliedSet || !bPromotionApplied.IsNull)
				{
				    _bPromotionApplied.Value = bPromotionApplied;
				}
				else
				{
					_bPromotionApplied.Value = false;
				}
				
				SqlParameter _fPromotionPriceExcl = _cmd.Parameters.Add("@fPromotionPriceExcl", SqlDbType.Float);
				_fPromotionPriceExcl.Direction = ParameterDirection.Input;
				_fPromotionPriceExcl.Precision = 15;
				_fPromotionPriceExcl.Scale = 0;

				if (_fPromotionPriceExclSet || !fPromotionPriceExcl.IsNull)
				{
				    _fPromotionPriceExcl.Value = fPromotionPriceExcl;
				}
				else
				{
					_fPromotionPriceExcl.Value = 0d;
				}
				
				SqlParameter _fPromotionPriceIncl = _cmd.Parameters.Add("@fPromotionPriceIncl", SqlDbType.Float);
				_fPromotionPriceIncl.Direction = ParameterDirection.Input;
				_fPromotionPriceIncl.Precision = 15;
				_fPromotionPriceIncl.Scale = 0;

				if (_fPromotionPriceInclSet || !fPromotionPriceIncl.IsNull)
				{
				    _fPromotionPriceIncl.Value = fPromotionPriceIncl;
				}
				else
				{
					_fPromotionPriceIncl.Value = 0d;
				}
				
				SqlParameter _cPromotionCode = _cmd.Parameters.Add("@cPromotionCode", SqlDbType.VarChar);
				_cPromotionCode.Direction = ParameterDirection.Input;
				_cPromotionCode.Size = 20;

				if (_cPromotionCodeSet || !cPromotionCode.IsNull)
				{
				    _cPromotionCode.Value = cPromotionCode;
				}
				else
				{
					_cPromotionCode.Value = string.Empty;
				}
				
				SqlParameter _fLength = _cmd.Parameters.Add("@fLength", SqlDbType.Float);
				_fLength.Direction = ParameterDirection.Input;
				_fLength.Precision = 15;
				_fLength.Scale = 0;

				if (_fLengthSet || !fLength.IsNull)
				{
				    _fLength.Value = fLength;
				}
				else
				{
					_fLength.Value = 0d;
				}
				
				SqlParameter _fWidth = _cmd.Parameters.Add("@fWidth", SqlDbType.Float);
				_fWidth.Direction = ParameterDirection.Input;
				_fWidth.Precision = 15;
				_fWidth.Scale = 0;

				if (_fWidthSet || !fWidth.IsNull)
				{
				    _fWidth.Value = fWidth;
				}
				else
				{
					_fWidth.Value = 0d;
				}
				
				SqlParameter _fHeight = _cmd.Parameters.Add("@fHeight", SqlDbType.Float);
				_fHeight.Direction = ParameterDirection.Input;
				_fHeight.Precision = 15;
				_fHeight.Scale = 0;

				if (_fHeightSet || !fHeight.IsNull)
				{
				    _fHeight.Value = fHeight;
				}
				else
				{
					_fHeight.Value = 0d;
				}
				
				// The iPieces family (iPieces, iPiecesToProcess, iPiecesLastProcess,
				// iPiecesProcessed, iPiecesReserved, iPiecesDeliver) is sent as Int with a 0
				// fallback. The matching fQty family is sent as Float.
				SqlParameter _iPieces = _cmd.Parameters.Add("@iPieces", SqlDbType.Int);
				_iPieces.Direction = ParameterDirection.Input;

				if (_iPiecesSet || !iPieces.IsNull)
				{
				    _iPieces.Value = iPieces;
				}
				else
				{
					_iPieces.Value = 0;
				}
				
				SqlParameter _iPiecesToProcess = _cmd.Parameters.Add("@iPiecesToProcess", SqlDbType.Int);
				_iPiecesToProcess.Direction = ParameterDirection.Input;

				if (_iPiecesToProcessSet || !iPiecesToProcess.IsNull)
				{
				    _iPiecesToProcess.Value = iPiecesToProcess;
				}
				else
				{
					_iPiecesToProcess.Value = 0;
				}
				
				SqlParameter _iPiecesLastProcess = _cmd.Parameters.Add("@iPiecesLastProcess", SqlDbType.Int);
				_iPiecesLastProcess.Direction = ParameterDirection.Input;

				if (_iPiecesLastProcessSet || !iPiecesLastProcess.IsNull)
				{
				    _iPiecesLastProcess.Value = iPiecesLastProcess;
				}
				else
				{
					_iPiecesLastProcess.Value = 0;
				}
				
				SqlParameter _iPiecesProcessed = _cmd.Parameters.Add("@iPiecesProcessed", SqlDbType.Int);
				_iPiecesProcessed.Direction = ParameterDirection.Input;

				if (_iPiecesProcessedSet || !iPiecesProcessed.IsNull)
				{
				    _iPiecesProcessed.Value = iPiecesProcessed;
				}
				else
				{
					_iPiecesProcessed.Value = 0;
				}
				
				SqlParameter _iPiecesReserved = _cmd.Parameters.Add("@iPiecesReserved", SqlDbType.Int);
				_iPiecesReserved.Direction = ParameterDirection.Input;

				if (_iPiecesReservedSet || !iPiecesReserved.IsNull)
				{
				    _iPiecesReserved.Value = iPiecesReserved;
				}
				else
				{
					_iPiecesReserved.Value = 0;
				}
				
				SqlParameter _iPiecesDeliver = _cmd.Parameters.Add("@iPiecesDeliver", SqlDbType.Int);
				_iPiecesDeliver.Direction = ParameterDirection.Input;

				if (_iPiecesDeliverSet || !iPiecesDeliver.IsNull)
				{
				    _iPiecesDeliver.Value = iPiecesDeliver;
				}
				else
				{
					_iPiecesDeliver.Value = 0;
				}
				
				// The UR quantities repeat the fQuantity, fQtyChange, fQtyToProcess,
				// fQtyLastProcess, fQtyProcessed, fQtyReserved, fQtyReservedChange and fQtyDeliver
				// set as separate Float parameters, each with its own Set flag.
				SqlParameter _fQuantityUR = _cmd.Parameters.Add("@fQuantityUR", SqlDbType.Float);
				_fQuantityUR.Direction = ParameterDirection.Input;
				_fQuantityUR.Precision = 15;
				_fQuantityUR.Scale = 0;

				if (_fQuantityURSet || !fQuantityUR.IsNull)
				{
				    _fQuantityUR.Value = fQuantityUR;
				}
				else
				{
					_fQuantityUR.Value = 0d;
				}
				
				SqlParameter _fQtyChangeUR = _cmd.Parameters.Add("@fQtyChangeUR", SqlDbType.Float);
				_fQtyChangeUR.Direction = ParameterDirection.Input;
				_fQtyChangeUR.Precision = 15;
				_fQtyChangeUR.Scale = 0;

				if (_fQtyChangeURSet || !fQtyChangeUR.IsNull)
				{
				    _fQtyChangeUR.Value = fQtyChangeUR;
				}
				else
				{
					_fQtyChangeUR.Value = 0d;
				}
				
				SqlParameter _fQtyToProcessUR = _cmd.Parameters.Add("@fQtyToProcessUR", SqlDbType.Float);
				_fQtyToProcessUR.Direction = ParameterDirection.Input;
				_fQtyToProcessUR.Precision = 15;
				_fQtyToProcessUR.Scale = 0;

				if (_fQtyToProcessURSet || !fQtyToProcessUR.IsNull)
				{
				    _fQtyToProcessUR.Value = fQtyToProcessUR;
				}
				else
				{
					_fQtyToProcessUR.Value = 0d;
				}
				
				SqlParameter _fQtyLastProcessUR = _cmd.Parameters.Add("@fQtyLastProcessUR", SqlDbType.Float);
				_fQtyLastProcessUR.Direction = ParameterDirection.Input;
				_fQtyLastProcessUR.Precision = 15;
				_fQtyLastProcessUR.Scale = 0;

				if (_fQtyLastProcessURSet || !fQtyLastProcessUR.IsNull)
				{
				    _fQtyLastProcessUR.Value = fQtyLastProcessUR;
				}
				else
				{
					_fQtyLastProcessUR.Value = 0d;
				}
				
				SqlParameter _fQtyProcessedUR = _cmd.Parameters.Add("@fQtyProcessedUR", SqlDbType.Float);
				_fQtyProcessedUR.Direction = ParameterDirection.Input;
				_fQtyProcessedUR.Precision = 15;
				_fQtyProcessedUR.Scale = 0;

				if (_fQtyProcessedURSet || !fQtyProcessedUR.IsNull)
				{
				    _fQtyProcessedUR.Value = fQtyProcessedUR;
				}
				else
				{
					_fQtyProcessedUR.Value = 0d;
				}
				
				SqlParameter _fQtyReservedUR = _cmd.Parameters.Add("@fQtyReservedUR", SqlDbType.Float);
				_fQtyReservedUR.Direction = ParameterDirection.Input;
				_fQtyReservedUR.Precision = 15;
				_fQtyReservedUR.Scale = 0;

				if (_fQtyReservedURSet || !fQtyReservedUR.IsNull)
				{
				    _fQtyReservedUR.Value = fQtyReservedUR;
				}
				else
				{
					_fQtyReservedUR.Value = 0d;
				}
				
				SqlParameter _fQtyReservedChangeUR = _cmd.Parameters.Add("@fQtyReservedChangeUR", SqlDbType.Float);
				_fQtyReservedChangeUR.Direction = ParameterDirection.Input;
				_fQtyReservedChangeUR.Precision = 15;
				_fQtyReservedChangeUR.Scale = 0;

				if (_fQtyReservedChangeURSet || !fQtyReservedChangeUR.IsNull)
				{
				    _fQtyReservedChangeUR.Value = fQtyReservedChangeUR;
				}
				else
				{
					_fQtyReservedChangeUR.Value = 0d;
				}
				
				SqlParameter _fQtyDeliverUR = _cmd.Parameters.Add("@fQtyDeliverUR", SqlDbType.Float);
				_fQtyDeliverUR.Direction = ParameterDirection.Input;
				_fQtyDeliverUR.Precision = 15;
				_fQtyDeliverUR.Scale = 0;

				if (_fQtyDeliverURSet || !fQtyDeliverUR.IsNull)
				{
				    _fQtyDeliverUR.Value = fQtyDeliverUR;
				}
				else
				{
					_fQtyDeliverUR.Value = 0d;
				}
				
				SqlParameter _iSalesWhseID = _cmd.Parameters.Add("@iSalesWhseID", SqlDbType.Int);
				_iSalesWhseID.Direction = ParameterDirection.Input;

				if (_iSalesWhseIDSet || !iSalesWhseID.IsNull)
				{
				    _iSalesWhseID.Value = iSalesWhseID;
				}
				else
				{
					_iSalesWhseID.Value = 0;
				}
				
				SqlParameter _iAttributeGroupID = _cmd.Parameters.Add("@iAttributeGroupID", SqlDbType.Int);
				_iAttributeGroupID.Direction = ParameterDirection.Input;

				if (_iAttributeGroupIDSet || !iAttributeGroupID.IsNull)
				{
				    _iAttributeGroupID.Value = iAttributeGroupID;
				}
				else
				{
					_iAttributeGroupID.Value = 0;
				}
				
				// Xml-typed parameter. An explicitly assigned SqlXml, including SqlXml.Null, is
				// passed as is.
				SqlParameter _xAttribute = _cmd.Parameters.Add("@xAttribute", SqlDbType.Xml);
				_xAttribute.Direction = ParameterDirection.Input;

				if (_xAttributeSet || !xAttribute.IsNull)
				{
				    _xAttribute.Value = xAttribute;
				}
				else
				{
					// The fallback here is a C# null rather than DBNull.Value or a typed value,
					// unlike every non-XML parameter.
					_xAttribute.Value = null;
				}
				
				SqlParameter _iMajorIndustryCodeID = _cmd.Parameters.Add("@iMajorIndustryCodeID", SqlDbType.Int);
				_iMajorIndustryCodeID.Direction = ParameterDirection.Input;

				if (_iMajorIndustryCodeIDSet || !iMajorIndustryCodeID.IsNull)
				{
				    _iMajorIndustryCodeID.Value = iMajorIndustryCodeID;
				}
				else
				{
					_iMajorIndustryCodeID.Value = 0;
				}
				
				SqlParameter _iCancellationReasonID = _cmd.Parameters.Add("@iCancellationReasonID", SqlDbType.Int);
				_iCancellationReasonID.Direction = ParameterDirection.Input;

				if (_iCancellationReasonIDSet || !iCancellationReasonID.IsNull)
				{
				    _iCancellationReasonID.Value = iCancellationReasonID;
				}
				else
				{
					_iCancellationReasonID.Value = 0;
				}
				
				SqlParameter _iStockBinLocationID = _cmd.Parameters.Add("@iStockBinLocationID", SqlDbType.Int);
				_iStockBinLocationID.Direction = ParameterDirection.Input;

				if (_iStockBinLocationIDSet || !iStockBinLocationID.IsNull)
				{
				    _iStockBinLocationID.Value = iStockBinLocationID;
				}
				else
				{
					_iStockBinLocationID.Value = 0;
				}
				
				SqlParameter _xBinLocations = _cmd.Parameters.Add("@xBinLocations", SqlDbType.Xml);
				_xBinLocations.Direction = ParameterDirection.Input;

				if (_xBinLocationsSet || !xBinLocations.IsNull)
				{
				    _xBinLocations.Value = xBinLocations;
				}
				else
				{
					// Same null fallback as @xAttribute.
					_xBinLocations.Value = null;
				}
				
				SqlParameter _fRecommendedRetailPrice = _cmd.Parameters.Add("@fRecommendedRetailPrice", SqlDbType.Float);
				_fRecommendedRetailPrice.Direction = ParameterDirection.Input;
				_fRecommendedRetailPrice.Precision = 15;
				_fRecommendedRetailPrice.Scale = 0;

				if (_fRecommendedRetailPriceSet || !fRecommendedRetailPrice.IsNull)
				{
				    _fRecommendedRetailPrice.Value = fRecommendedRetailPrice;
				}
				else
				{
					_fRecommendedRetailPrice.Value = 0d;
				}
				// Emits a trace line only when Defaults.TraceSwitch is at verbose level. The
				// parameter values are not included.
				Trace.WriteLineIf(
					Defaults.TraceSwitch.TraceVerbose,
					"Executing _bspInvoiceStoreLines");

				// Only a Closed connection is opened. The connection is not closed again
				// afterwards.
				if (_conn.State == ConnectionState.Closed)
					_conn.Open();

				// Reads DatabaseContext.DBTransaction again after the open. The command therefore
				// carries whatever transaction is current at this point, not only the one seen at
				// the top of the method.
				if ( DatabaseContext.DBTransaction != null )
					_cmd.Transaction = DatabaseContext.DBTransaction;

				// Receives the fully built command, with every parameter in place and the
				// connection open, before it is run or streamed.
				OnBeforeExecute(_cmd);

				// In stream mode the command is handed to Defaults.AddCommandToStream and never
				// executed here. RecordsAffected then stays as it was, and the readback below sees
				// the parameters' current values rather than procedure output.
				if (Defaults.OutputSqlToStream)
					Defaults.AddCommandToStream(_cmd);
				else
				    _recordsAffected = _cmd.ExecuteNonQuery();

                // The cast unboxes the Int return parameter. When the value is null or DBNull,
                // _returnValue keeps the 0 set at the start of the method.
                if (_retval.Value != null && !(_retval.Value == DBNull.Value))
		        {
			        _returnValue = (int)_retval.Value;
		        }
				// Copies @idInvoiceLines back through the property setter, which also raises
				// _idInvoiceLinesSet. Example: returned 42 gives idInvoiceLines = 42. A DBNull
				// output gives idInvoiceLines = SqlInt64.Null, and the flag is raised in both
				// cases.
				if (_idInvoiceLines != null && _idInvoiceLines.Value != null )
				{
					if (_idInvoiceLines.Value != DBNull.Value)
					{
						// SqlValue returns the parameter's value as a SqlTypes value, which is
						// cast to SqlInt64 to fit the property.
						idInvoiceLines = (SqlInt64)_idInvoiceLines.SqlValue;
					}
					else
					{
						// A DBNull output becomes SqlInt64.Null. Because this still goes through
						// the setter, the next Execute sends the id as InputOutput NULL rather
						// than as Output 0.
						idInvoiceLines = SqlInt64.Null;
					}
				}
				else 
				{
				    idInvoiceLines = SqlInt64.Null;
				}
			}
			finally
			{
				// Runs whether execution succeeded or threw. It disposes only the command; the
				// shared connection and transaction are left to DatabaseContext.
				_cmd.Dispose();
			}
		}
		#endregion
		
		/// <summary>
		/// MemberwiseClone makes a shallow copy: every value field and Set flag is copied,
		/// including an id written back by an earlier Execute. SqlXml fields, being references, are
		/// shared between the original and the copy.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

}

} // End Namespace
