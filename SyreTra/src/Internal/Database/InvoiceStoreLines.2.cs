/*
 * Wraps the [dbo].[_bspInvoiceStoreLines] stored procedure. Callers fill typed SqlTypes properties
 * and then call Execute, which builds one SqlCommand with a parameter per property, runs it on the
 * shared DatabaseContext connection and transaction, and reads back the return code, the row count
 * and the @idInvoiceLines output. Each property pairs a value field that starts as SQL Null with a
 * flag that its setter raises. Execute uses that flag to tell a value the caller never touched,
 * which is replaced by a fixed default, from one deliberately set to Null, which goes to the
 * server as NULL. Of the named parameters only @idInvoiceLines is read back, and Clone gives a
 * shallow copy that keeps both values and flags.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using SyreTra;
using SyreTra.Database;

namespace SyreTra.Internal.Database
{
///<Summary>
///Represents the Wrapper for the [_bspInvoiceStoreLines] procedure.
///</Summary>
internal partial class InvoiceStoreLines: SprocWrapperBase, System.ICloneable 
{

#region Constructors

	/// <summary>
	/// Does no work of its own. Every value field starts at its type's Null and every Set flag at
	/// false through the field initializers, so a new instance sends only defaults until properties
	/// are assigned.
	/// </summary>
	public InvoiceStoreLines() {}


#endregion


#region Properties

	///<summary>
	///The Return Value for the procedure
	///</summary>
	public int ReturnValue
	{
		// Execute clears this to 0 before anything else. It replaces it only when the procedure
		// hands back a non-null return code, so 0 is also what remains if the call throws or the
		// command is only written to the SQL stream.
		get { return _returnValue; }
		// The internal setter lets other code in this assembly overwrite the code after a run;
		// Execute itself writes the backing field directly.
		internal set { _returnValue = value; }
	}
	/// <summary>
	/// Protected so derived wrappers can read or adjust the code without going through the
	/// property.
	/// </summary>
	protected int _returnValue;

	///<summary>
	///The number of rows affected by the procedure. This will be -1 if the row count is not available.
	///</summary>
	public int RecordsAffected
	{
		// Read-only to callers; only Execute changes the backing field.
		get { return _recordsAffected; }
	}
	/// <summary>
	/// Starts at -1 and is overwritten with ExecuteNonQuery's count only when the command really
	/// runs. When SQL output goes to a stream, it keeps whatever an earlier run left, which is -1
	/// on a fresh object.
	/// </summary>
	protected int _recordsAffected = -1;

	/// <summary>
	/// The one named parameter that Execute reads back. On a fresh object it is Null and unflagged,
	/// so it goes out as a pure Output parameter carrying 0. After Execute stores the returned id
	/// through this setter, the flag is raised, and later runs on the same object send that id as
	/// InputOutput. Example: the first Execute returns 42, so idInvoiceLines becomes 42; the second
	/// Execute passes 42 in and reads the procedure's new value back.
	/// </summary>
	public SqlInt64 idInvoiceLines
	{
		get { return _idInvoiceLines; }
		set 
		{ 
			_idInvoiceLines = value;
			_idInvoiceLinesSet = true;
		}
	}
	/// <summary>
	/// Raised by the setter and never lowered in this class. Once set, even to Null, the parameter
	/// counts as supplied for the life of the object and of any clone made from it.
	/// </summary>
	protected bool _idInvoiceLinesSet;
	/// <summary>
	/// Null means no id has been given or returned yet.
	/// </summary>
	protected SqlInt64 _idInvoiceLines = SqlInt64.Null;

	/// <summary>
	/// Like every input below, the value goes out as given when flagged. When never set it goes out
	/// as 0 rather than NULL, so the procedure cannot tell an untouched property from a real 0
	/// unless the caller assigns SqlInt64.Null explicitly.
	/// </summary>
	public SqlInt64 iInvoiceID
	{
		get { return _iInvoiceID; }
		set 
		{ 
			_iInvoiceID = value;
			_iInvoiceIDSet = true;
		}
	}
	protected bool _iInvoiceIDSet;
	protected SqlInt64 _iInvoiceID = SqlInt64.Null;

	public SqlInt32 DocType
	{
		get { return _docType; }
		set 
		{ 
			_docType = value;
			_docTypeSet = true;
		}
	}
	protected bool _docTypeSet;
	protected SqlInt32 _docType = SqlInt32.Null;

	public SqlInt64 iOrigLineID
	{
		get { return _iOrigLineID; }
		set 
		{ 
			_iOrigLineID = value;
			_iOrigLineIDSet = true;
		}
	}
	protected bool _iOrigLineIDSet;
	protected SqlInt64 _iOrigLineID = SqlInt64.Null;

	public SqlInt64 iGrvLineID
	{
		get { return _iGrvLineID; }
		set 
		{ 
			_iGrvLineID = value;
			_iGrvLineIDSet = true;
		}
	}
	protected bool _iGrvLineIDSet;
	protected SqlInt64 _iGrvLineID = SqlInt64.Null;

	public SqlInt32 iStockCodeID
	{
		get { return _iStockCodeID; }
		set 
		{ 
			_iStockCodeID = value;
			_iStockCodeIDSet = true;
		}
	}
	protected bool _iStockCodeIDSet;
	protected SqlInt32 _iStockCodeID = SqlInt32.Null;

	/// <summary>
	/// Bound to a varchar parameter of size 100, so ADO.NET cuts longer text to 100 characters
	/// before sending. An unset value sends an empty string, not NULL.
	/// </summary>
	public SqlString cDescription
	{
		get { return _cDescription; }
		set 
		{ 
			_cDescription = value;
			_cDescriptionSet = true;
		}
	}
	protected bool _cDescriptionSet;
	protected SqlString _cDescription = SqlString.Null;

	/// <summary>
	/// Quantities, prices, costs and dimensions are SqlDouble and go out as SQL float; an unset one
	/// sends 0.0.
	/// </summary>
	public SqlDouble fQuantity
	{
		get { return _fQuantity; }
		set 
		{ 
			_fQuantity = value;
			_fQuantitySet = true;
		}
	}
	protected bool _fQuantitySet;
	protected SqlDouble _fQuantity = SqlDouble.Null;

	/// <summary>
	/// The three unit-of-measure ids travel as separate int parameters, each defaulting to 0 on its
	/// own, so setting one does not fill the others.
	/// </summary>
	public SqlInt32 iUnitsOfMeasureStockingID
	{
		get { return _iUnitsOfMeasureStockingID; }
		set 
		{ 
			_iUnitsOfMeasureStockingID = value;
			_iUnitsOfMeasureStockingIDSet = true;
		}
	}
	protected bool _iUnitsOfMeasureStockingIDSet;
	protected SqlInt32 _iUnitsOfMeasureStockingID = SqlInt32.Null;

	public SqlInt32 iUnitsOfMeasureCategoryID
	{
		get { return _iUnitsOfMeasureCategoryID; }
		set 
		{ 
			_iUnitsOfMeasureCategoryID = value;
			_iUnitsOfMeasureCategoryIDSet = true;
		}
	}
	protected bool _iUnitsOfMeasureCategoryIDSet;
	protected SqlInt32 _iUnitsOfMeasureCategoryID = SqlInt32.Null;

	public SqlInt32 iUnitsOfMeasureID
	{
		get { return _iUnitsOfMeasureID; }
		set 
		{ 
			_iUnitsOfMeasureID = value;
			_iUnitsOfMeasureIDSet = true;
		}
	}
	protected bool _iUnitsOfMeasureIDSet;
	protected SqlInt32 _iUnitsOfMeasureID = SqlInt32.Null;

	public SqlDouble fQtyChange
	{
		get { return _fQtyChange; }
		set 
		{ 
			_fQtyChange = value;
			_fQtyChangeSet = true;
		}
	}
	protected bool _fQtyChangeSet;
	protected SqlDouble _fQtyChange = SqlDouble.Null;

	public SqlDouble fQtyToProcess
	{
		get { return _fQtyToProcess; }
		set 
		{ 
			_fQtyToProcess = value;
			_fQtyToProcessSet = true;
		}
	}
	protected bool _fQtyToProcessSet;
	protected SqlDouble _fQtyToProcess = SqlDouble.Null;

	public SqlDouble fQtyLastProcess
	{
		get { return _fQtyLastProcess; }
		set 
		{ 
			_fQtyLastProcess = value;
			_fQtyLastProcessSet = true;
		}
	}
	protected bool _fQtyLastProcessSet;
	protected SqlDouble _fQtyLastProcess = SqlDouble.Null;

	public SqlDouble fQtyProcessed
	{
		get { return _fQtyProcessed; }
		set 
		{ 
			_fQtyProcessed = value;
			_fQtyProcessedSet = true;
		}
	}
	protected bool _fQtyProcessedSet;
	protected SqlDouble _fQtyProcessed = SqlDouble.Null;

	public SqlDouble fQtyReserved
	{
		get { return _fQtyReserved; }
		set 
		{ 
			_fQtyReserved = value;
			_fQtyReservedSet = true;
		}
	}
	protected bool _fQtyReservedSet;
	protected SqlDouble _fQtyReserved = SqlDouble.Null;

	public SqlDouble fQtyReservedChange
	{
		get { return _fQtyReservedChange; }
		set 
		{ 
			_fQtyReservedChange = value;
			_fQtyReservedChangeSet = true;
		}
	}
	protected bool _fQtyReservedChangeSet;
	protected SqlDouble _fQtyReservedChange = SqlDouble.Null;

	/// <summary>
	/// Goes out as varchar(max) because Execute sizes it to int.MaxValue, so no length cut applies.
	/// An unset value sends an empty string.
	/// </summary>
	public SqlString cLineNotes
	{
		get { return _cLineNotes; }
		set 
		{ 
			_cLineNotes = value;
			_cLineNotesSet = true;
		}
	}
	protected bool _cLineNotesSet;
	protected SqlString _cLineNotes = SqlString.Null;

	public SqlDouble fUnitPriceExcl
	{
		get { return _fUnitPriceExcl; }
		set 
		{ 
			_fUnitPriceExcl = value;
			_fUnitPriceExclSet = true;
		}
	}
	protected bool _fUnitPriceExclSet;
	protected SqlDouble _fUnitPriceExcl = SqlDouble.Null;

	public SqlDouble fUnitPriceIncl
	{
		get { return _fUnitPriceIncl; }
		set 
		{ 
			_fUnitPriceIncl = value;
			_fUnitPriceInclSet = true;
		}
	}
	protected bool _fUnitPriceInclSet;
	protected SqlDouble _fUnitPriceIncl = SqlDouble.Null;

	public SqlDouble fUnitPriceExclForeign
	{
		get { return _fUnitPriceExclForeign; }
		set 
		{ 
			_fUnitPriceExclForeign = value;
			_fUnitPriceExclForeignSet = true;
		}
	}
	protected bool _fUnitPriceExclForeignSet;
	protected SqlDouble _fUnitPriceExclForeign = SqlDouble.Null;

	public SqlDouble fUnitPriceInclForeign
	{
		get { return _fUnitPriceInclForeign; }
		set 
		{ 
			_fUnitPriceInclForeign = value;
			_fUnitPriceInclForeignSet = true;
		}
	}
	protected bool _fUnitPriceInclForeignSet;
	protected SqlDouble _fUnitPriceInclForeign = SqlDouble.Null;

	public SqlDouble fUnitCost
	{
		get { return _fUnitCost; }
		set 
		{ 
			_fUnitCost = value;
			_fUnitCostSet = true;
		}
	}
	protected bool _fUnitCostSet;
	protected SqlDouble _fUnitCost = SqlDouble.Null;

	public SqlDouble fUnitCostForeign
	{
		get { return _fUnitCostForeign; }
		set 
		{ 
			_fUnitCostForeign = value;
			_fUnitCostForeignSet = true;
		}
	}
	protected bool _fUnitCostForeignSet;
	protected SqlDouble _fUnitCostForeign = SqlDouble.Null;

	public SqlDouble fLineDiscount
	{
		get { return _fLineDiscount; }
		set 
		{ 
			_fLineDiscount = value;
			_fLineDiscountSet = true;
		}
	}
	protected bool _fLineDiscountSet;
	protected SqlDouble _fLineDiscount = SqlDouble.Null;

	public SqlInt32 iTaxTypeID
	{
		get { return _iTaxTypeID; }
		set 
		{ 
			_iTaxTypeID = value;
			_iTaxTypeIDSet = true;
		}
	}
	protected bool _iTaxTypeIDSet;
	protected SqlInt32 _iTaxTypeID = SqlInt32.Null;

	public SqlDouble fTaxRate
	{
		get { return _fTaxRate; }
		set 
		{ 
			_fTaxRate = value;
			_fTaxRateSet = true;
		}
	}
	protected bool _fTaxRateSet;
	protected SqlDouble _fTaxRate = SqlDouble.Null;

	public SqlInt32 iPriceListNameID
	{
		get { return _iPriceListNameID; }
		set 
		{ 
			_iPriceListNameID = value;
			_iPriceListNameIDSet = true;
		}
	}
	protected bool _iPriceListNameIDSet;
	protected SqlInt32 _iPriceListNameID = SqlInt32.Null;

	/// <summary>
	/// Flag-style inputs are SqlBoolean bound to SQL bit. An unset one sends false, while
	/// explicitly setting SqlBoolean.Null sends NULL.
	/// </summary>
	public SqlBoolean bIsSerialItem
	{
		get { return _bIsSerialItem; }
		set 
		{ 
			_bIsSerialItem = value;
			_bIsSerialItemSet = true;
		}
	}
	protected bool _bIsSerialItemSet;
	protected SqlBoolean _bIsSerialItem = SqlBoolean.Null;

	public SqlBoolean bIsWhseItem
	{
		get { return _bIsWhseItem; }
		set 
		{ 
			_bIsWhseItem = value;
			_bIsWhseItemSet = true;
		}
	}
	protected bool _bIsWhseItemSet;
	protected SqlBoolean _bIsWhseItem = SqlBoolean.Null;

	public SqlInt32 iWarehouseID
	{
		get { return _iWarehouseID; }
		set 
		{ 
			_iWarehouseID = value;
			_iWarehouseIDSet = true;
		}
	}
	protected bool _iWarehouseIDSet;
	protected SqlInt32 _iWarehouseID = SqlInt32.Null;

	/// <summary>
	/// Bigint id parameter; 0 is sent when it was never set.
	/// </summary>
	public SqlInt64 iJobID
	{
		get { return _iJobID; }
		set 
		{ 
			_iJobID = value;
			_iJobIDSet = true;
		}
	}
	protected bool _iJobIDSet;
	protected SqlInt64 _iJobID = SqlInt64.Null;

	public SqlDouble fAddCost
	{
		get { return _fAddCost; }
		set 
		{ 
			_fAddCost = value;
			_fAddCostSet = true;
		}
	}
	protected bool _fAddCostSet;
	protected SqlDouble _fAddCost = SqlDouble.Null;

	public SqlDouble fAddCostForeign
	{
		get { return _fAddCostForeign; }
		set 
		{ 
			_fAddCostForeign = value;
			_fAddCostForeignSet = true;
		}
	}
	protected bool _fAddCostForeignSet;
	protected SqlDouble _fAddCostForeign = SqlDouble.Null;

	/// <summary>
	/// The parameter size limits this to 20 characters, so longer text is cut. An unset value sends
	/// an empty string.
	/// </summary>
	public SqlString cTradeinItem
	{
		get { return _cTradeinItem; }
		set 
		{ 
			_cTradeinItem = value;
			_cTradeinItemSet = true;
		}
	}
	protected bool _cTradeinItemSet;
	protected SqlString _cTradeinItem = SqlString.Null;

	public SqlInt32 iLineRepID
	{
		get { return _iLineRepID; }
		set 
		{ 
			_iLineRepID = value;
			_iLineRepIDSet = true;
		}
	}
	protected bool _iLineRepIDSet;
	protected SqlInt32 _iLineRepID = SqlInt32.Null;

	public SqlInt32 iLineProjectID
	{
		get { return _iLineProjectID; }
		set 
		{ 
			_iLineProjectID = value;
			_iLineProjectIDSet = true;
		}
	}
	protected bool _iLineProjectIDSet;
	protected SqlInt32 _iLineProjectID = SqlInt32.Null;

	public SqlInt32 iLedgerAccountID
	{
		get { return _iLedgerAccountID; }
		set 
		{ 
			_iLedgerAccountID = value;
			_iLedgerAccountIDSet = true;
		}
	}
	protected bool _iLedgerAccountIDSet;
	protected SqlInt32 _iLedgerAccountID = SqlInt32.Null;

	public SqlInt32 iModule
	{
		get { return _iModule; }
		set 
		{ 
			_iModule = value;
			_iModuleSet = true;
		}
	}
	protected bool _iModuleSet;
	protected SqlInt32 _iModule = SqlInt32.Null;

	public SqlBoolean bChargeCom
	{
		get { return _bChargeCom; }
		set 
		{ 
			_bChargeCom = value;
			_bChargeComSet = true;
		}
	}
	protected bool _bChargeComSet;
	protected SqlBoolean _bChargeCom = SqlBoolean.Null;

	public SqlBoolean bIsLotItem
	{
		get { return _bIsLotItem; }
		set 
		{ 
			_bIsLotItem = value;
			_bIsLotItemSet = true;
		}
	}
	protected bool _bIsLotItemSet;
	protected SqlBoolean _bIsLotItem = SqlBoolean.Null;

	public SqlInt64 iLotID
	{
		get { return _iLotID; }
		set 
		{ 
			_iLotID = value;
			_iLotIDSet = true;
		}
	}
	protected bool _iLotIDSet;
	protected SqlInt64 _iLotID = SqlInt64.Null;

	/// <summary>
	/// The parameter size of 50 caps the text sent; an unset value sends an empty string.
	/// </summary>
	public SqlString cLotNumber
	{
		get { return _cLotNumber; }
		set 
		{ 
			_cLotNumber = value;
			_cLotNumberSet = true;
		}
	}
	protected bool _cLotNumberSet;
	protected SqlString _cLotNumber = SqlString.Null;

	/// <summary>
	/// Unlike the numeric inputs, leaving this unset does not send a zero value. Execute
	/// substitutes DateTime.Now, the local clock at the moment the parameter is built. To send
	/// NULL, set it to SqlDateTime.Null explicitly.
	/// </summary>
	public SqlDateTime dLotExpiryDate
	{
		get { return _dLotExpiryDate; }
		set 
		{ 
			_dLotExpiryDate = value;
			_dLotExpiryDateSet = true;
		}
	}
	protected bool _dLotExpiryDateSet;
	protected SqlDateTime _dLotExpiryDate = SqlDateTime.Null;

	public SqlInt64 iMFPID
	{
		get { return _iMFPID; }
		set 
		{ 
			_iMFPID = value;
			_iMFPIDSet = true;
		}
	}
	protected bool _iMFPIDSet;
	protected SqlInt64 _iMFPID = SqlInt64.Null;

	public SqlInt32 iLineID
	{
		get { return _iLineID; }
		set 
		{ 
			_iLineID = value;
			_iLineIDSet = true;
		}
	}
	protected bool _iLineIDSet;
	protected SqlInt32 _iLineID = SqlInt32.Null;

	public SqlInt64 iLinkedLineID
	{
		get { return _iLinkedLineID; }
		set 
		{ 
			_iLinkedLineID = value;
			_iLinkedLineIDSet = true;
		}
	}
	protected bool _iLinkedLineIDSet;
	protected SqlInt64 _iLinkedLineID = SqlInt64.Null;

	/// <summary>
	/// Sent as varchar(max) like the line notes, with an empty string when unset.
	/// </summary>
	public SqlString cLineUserFields
	{
		get { return _cLineUserFields; }
		set 
		{ 
			_cLineUserFields = value;
			_cLineUserFieldsSet = true;
		}
	}
	protected bool _cLineUserFieldsSet;
	protected SqlString _cLineUserFields = SqlString.Null;

	public SqlInt32 iBranchID
	{
		get { return _iBranchID; }
		set 
		{ 
			_iBranchID = value;
			_iBranchIDSet = true;
		}
	}
	protected bool _iBranchIDSet;
	protected SqlInt32 _iBranchID = SqlInt32.Null;

	public SqlInt32 iUnitPriceOverrideReasonID
	{
		get { return _iUnitPriceOverrideReasonID; }
		set 
		{ 
			_iUnitPriceOverrideReasonID = value;
			_iUnitPriceOverrideReasonIDSet = true;
		}
	}
	protected bool _iUnitPriceOverrideReasonIDSet;
	protected SqlInt32 _iUnitPriceOverrideReasonID = SqlInt32.Null;

	public SqlInt32 iLineDiscountReasonID
	{
		get { return _iLineDiscountReasonID; }
		set 
		{ 
			_iLineDiscountReasonID = value;
			_iLineDiscountReasonIDSet = true;
		}
	}
	protected bool _iLineDiscountReasonIDSet;
	protected SqlInt32 _iLineDiscountReasonID = SqlInt32.Null;

	public SqlInt32 iReturnReasonID
	{
		get { return _iReturnReasonID; }
		set 
		{ 
			_iReturnReasonID = value;
			_iReturnReasonIDSet = true;
		}
	}
	protected bool _iReturnReasonIDSet;
	protected SqlInt32 _iReturnReasonID = SqlInt32.Null;

	public SqlInt32 iLineDocketMode
	{
		get { return _iLineDocketMode; }
		set 
		{ 
			_iLineDocketMode = value;
			_iLineDocketModeSet = true;
		}
	}
	protected bool _iLineDocketModeSet;
	protected SqlInt32 _iLineDocketMode = SqlInt32.Null;

	public SqlDouble fUnitPriceExclOrig
	{
		get { return _fUnitPriceExclOrig; }
		set 
		{ 
			_fUnitPriceExclOrig = value;
			_fUnitPriceExclOrigSet = true;
		}
	}
	protected bool _fUnitPriceExclOrigSet;
	protected SqlDouble _fUnitPriceExclOrig = SqlDouble.Null;

	public SqlDouble fUnitPriceInclOrig
	{
		get { return _fUnitPriceInclOrig; }
		set 
		{ 
			_fUnitPriceInclOrig = value;
			_fUnitPriceInclOrigSet = true;
		}
	}
	protected bool _fUnitPriceInclOrigSet;
	protected SqlDouble _fUnitPriceInclOrig = SqlDouble.Null;

	public SqlDouble fUnitPriceExclForeignOrig
	{
		get { return _fUnitPriceExclForeignOrig; }
		set 
		{ 
			_fUnitPriceExclForeignOrig = value;
			_fUnitPriceExclForeignOrigSet = true;
		}
	}
	protected bool _fUnitPriceExclForeignOrigSet;
	protected SqlDouble _fUnitPriceExclForeignOrig = SqlDouble.Null;

	public SqlDouble fUnitPriceInclForeignOrig
	{
		get { return _fUnitPriceInclForeignOrig; }
		set 
		{ 
			_fUnitPriceInclForeignOrig = value;
			_fUnitPriceInclForeignOrigSet = true;
		}
	}
	protected bool _fUnitPriceInclForeignOrigSet;
	protected SqlDouble _fUnitPriceInclForeignOrig = SqlDouble.Null;

	public SqlInt32 iDeliveryMethodID
	{
		get { return _iDeliveryMethodID; }
		set 
		{ 
			_iDeliveryMethodID = value;
			_iDeliveryMethodIDSet = true;
		}
	}
	protected bool _iDeliveryMethodIDSet;
	protected SqlInt32 _iDeliveryMethodID = SqlInt32.Null;

	public SqlDouble fQtyDeliver
	{
		get { return _fQtyDeliver; }
		set 
		{ 
			_fQtyDeliver = value;
			_fQtyDeliverSet = true;
		}
	}
	protected bool _fQtyDeliverSet;
	protected SqlDouble _fQtyDeliver = SqlDouble.Null;

	/// <summary>
	/// Follows the same rule as the lot expiry date: if unset, the current local time is sent, not
	/// NULL.
	/// </summary>
	public SqlDateTime dDeliveryDate
	{
		get { return _dDeliveryDate; }
		set 
		{ 
			_dDeliveryDate = value;
			_dDeliveryDateSet = true;
		}
	}
	protected bool _dDeliveryDateSet;
	protected SqlDateTime _dDeliveryDate = SqlDateTime.Null;

	public SqlInt32 iDeliveryStatus
	{
		get { return _iDeliveryStatus; }
		set 
		{ 
			_iDeliveryStatus = value;
			_iDeliveryStatusSet = true;
		}
	}
	protected bool _iDeliveryStatusSet;
	protected SqlInt32 _iDeliveryStatus = SqlInt32.Null;

	public SqlBoolean bPromotionApplied
	{
		get { return _bPromotionApplied; }
		set 
		{ 
			_bPromotionApplied = value;
			_bPromotionAppliedSet = true;
		}
	}
	protected bool _bPromotionAppliedSet;
	protected SqlBoolean _bPromotionApplied = SqlBoolean.Null;

	public SqlDouble fPromotionPriceExcl
	{
		get { return _fPromotionPriceExcl; }
		set 
		{ 
			_fPromotionPriceExcl = value;
			_fPromotionPriceExclSet = true;
		}
	}
	protected bool _fPromotionPriceExclSet;
	protected SqlDouble _fPromotionPriceExcl = SqlDouble.Null;

	public SqlDouble fPromotionPriceIncl
	{
		get { return _fPromotionPriceIncl; }
		set 
		{ 
			_fPromotionPriceIncl = value;
			_fPromotionPriceInclSet = true;
		}
	}
	protected bool _fPromotionPriceInclSet;
	protected SqlDouble _fPromotionPriceIncl = SqlDouble.Null;

	/// <summary>
	/// The parameter size of 20 cuts longer promotion codes; an unset value sends an empty string.
	/// </summary>
	public SqlString cPromotionCode
	{
		get { return _cPromotionCode; }
		set 
		{ 
			_cPromotionCode = value;
			_cPromotionCodeSet = true;
		}
	}
	protected bool _cPromotionCodeSet;
	protected SqlString _cPromotionCode = SqlString.Null;

	public SqlDouble fLength
	{
		get { return _fLength; }
		set 
		{ 
			_fLength = value;
			_fLengthSet = true;
		}
	}
	protected bool _fLengthSet;
	protected SqlDouble _fLength = SqlDouble.Null;

	public SqlDouble fWidth
	{
		get { return _fWidth; }
		set 
		{ 
			_fWidth = value;
			_fWidthSet = true;
		}
	}
	protected bool _fWidthSet;
	protected SqlDouble _fWidth = SqlDouble.Null;

	public SqlDouble fHeight
	{
		get { return _fHeight; }
		set 
		{ 
			_fHeight = value;
			_fHeightSet = true;
		}
	}
	protected bool _fHeightSet;
	protected SqlDouble _fHeight = SqlDouble.Null;

	/// <summary>
	/// Piece counts are int parameters defaulting to 0. They are bound separately from the float
	/// quantities, and nothing here keeps the two in step.
	/// </summary>
	public SqlInt32 iPieces
	{
		get { return _iPieces; }
		set 
		{ 
			_iPieces = value;
			_iPiecesSet = true;
		}
	}
	protected bool _iPiecesSet;
	protected SqlInt32 _iPieces = SqlInt32.Null;

	public SqlInt32 iPiecesToProcess
	{
		get { return _iPiecesToProcess; }
		set 
		{ 
			_iPiecesToProcess = value;
			_iPiecesToProcessSet = true;
		}
	}
	protected bool _iPiecesToProcessSet;
	protected SqlInt32 _iPiecesToProcess = SqlInt32.Null;

	public SqlInt32 iPiecesLastProcess
	{
		get { return _iPiecesLastProcess; }
		set 
		{ 
			_iPiecesLastProcess = value;
			_iPiecesLastProcessSet = true;
		}
	}
	protected bool _iPiecesLastProcessSet;
	protected SqlInt32 _iPiecesLastProcess = SqlInt32.Null;

	public SqlInt32 iPiecesProcessed
	{
		get { return _iPiecesProcessed; }
		set 
		{ 
			_iPiecesProcessed = value;
			_iPiecesProcessedSet = true;
		}
	}
	protected bool _iPiecesProcessedSet;
	protected SqlInt32 _iPiecesProcessed = SqlInt32.Null;

	public SqlInt32 iPiecesReserved
	{
		get { return _iPiecesReserved; }
		set 
		{ 
			_iPiecesReserved = value;
			_iPiecesReservedSet = true;
		}
	}
	protected bool _iPiecesReservedSet;
	protected SqlInt32 _iPiecesReserved = SqlInt32.Null;

	public SqlInt32 iPiecesDeliver
	{
		get { return _iPiecesDeliver; }
		set 
		{ 
			_iPiecesDeliver = value;
			_iPiecesDeliverSet = true;
		}
	}
	protected bool _iPiecesDeliverSet;
	protected SqlInt32 _iPiecesDeliver = SqlInt32.Null;

	/// <summary>
	/// The UR-suffixed quantities are separate float inputs beside the plain quantity fields.
	/// Execute binds each one on its own and never derives one set from the other.
	/// </summary>
	public SqlDouble fQuantityUR
	{
		get { return _fQuantityUR; }
		set 
		{ 
			_fQuantityUR = value;
			_fQuantityURSet = true;
		}
	}
	protected bool _fQuantityURSet;
	protected SqlDouble _fQuantityUR = SqlDouble.Null;

	public SqlDouble fQtyChangeUR
	{
		get { return _fQtyChangeUR; }
		set 
		{ 
			_fQtyChangeUR = value;
			_fQtyChangeURSet = true;
		}
	}
	protected bool _fQtyChangeURSet;
	protected SqlDouble _fQtyChangeUR = SqlDouble.Null;

	public SqlDouble fQtyToProcessUR
	{
		get { return _fQtyToProcessUR; }
		set 
		{ 
			_fQtyToProcessUR = value;
			_fQtyToProcessURSet = true;
		}
	}
	protected bool _fQtyToProcessURSet;
	protected SqlDouble _fQtyToProcessUR = SqlDouble.Null;

	public SqlDouble fQtyLastProcessUR
	{
		get { return _fQtyLastProcessUR; }
		set 
		{ 
			_fQtyLastProcessUR = value;
			_fQtyLastProcessURSet = true;
		}
	}
	protected bool _fQtyLastProcessURSet;
	protected SqlDouble _fQtyLastProcessUR = SqlDouble.Null;

	public SqlDouble fQtyProcessedUR
	{
		get { return _fQtyProcessedUR; }
		set 
		{ 
			_fQtyProcessedUR = value;
			_fQtyProcessedURSet = true;
		}
	}
	protected bool _fQtyProcessedURSet;
	protected SqlDouble _fQtyProcessedUR = SqlDouble.Null;

	public SqlDouble fQtyReservedUR
	{
		get { return _fQtyReservedUR; }
		set 
		{ 
			_fQtyReservedUR = value;
			_fQtyReservedURSet = true;
		}
	}
	protected bool _fQtyReservedURSet;
	protected SqlDouble _fQtyReservedUR = SqlDouble.Null;

	public SqlDouble fQtyReservedChangeUR
	{
		get { return _fQtyReservedChangeUR; }
		set 
		{ 
			_fQtyReservedChangeUR = value;
			_fQtyReservedChangeURSet = true;
		}
	}
	protected bool _fQtyReservedChangeURSet;
	protected SqlDouble _fQtyReservedChangeUR = SqlDouble.Null;

	public SqlDouble fQtyDeliverUR
	{
		get { return _fQtyDeliverUR; }
		set 
		{ 
			_fQtyDeliverUR = value;
			_fQtyDeliverURSet = true;
		}
	}
	protected bool _fQtyDeliverURSet;
	protected SqlDouble _fQtyDeliverUR = SqlDouble.Null;

	/// <summary>
	/// Int parameter separate from iWarehouseID; each defaults to 0 when unset.
	/// </summary>
	public SqlInt32 iSalesWhseID
	{
		get { return _iSalesWhseID; }
		set 
		{ 
			_iSalesWhseID = value;
			_iSalesWhseIDSet = true;
		}
	}
	protected bool _iSalesWhseIDSet;
	protected SqlInt32 _iSalesWhseID = SqlInt32.Null;

	public SqlInt32 iAttributeGroupID
	{
		get { return _iAttributeGroupID; }
		set 
		{ 
			_iAttributeGroupID = value;
			_iAttributeGroupIDSet = true;
		}
	}
	protected bool _iAttributeGroupIDSet;
	protected SqlInt32 _iAttributeGroupID = SqlInt32.Null;

	/// <summary>
	/// Held as SqlXml, which is a class, so a clone shares the same instance. Unlike the other
	/// inputs, an unset value makes Execute assign a null parameter value instead of a zero-like
	/// default.
	/// </summary>
	public SqlXml xAttribute
	{
		get { return _xAttribute; }
		set 
		{ 
			_xAttribute = value;
			_xAttributeSet = true;
		}
	}
	protected bool _xAttributeSet;
	protected SqlXml _xAttribute = SqlXml.Null;

	public SqlInt32 iMajorIndustryCodeID
	{
		get { return _iMajorIndustryCodeID; }
		set 
		{ 
			_iMajorIndustryCodeID = value;
			_iMajorIndustryCodeIDSet = true;
		}
	}
	protected bool _iMajorIndustryCodeIDSet;
	protected SqlInt32 _iMajorIndustryCodeID = SqlInt32.Null;

	public SqlInt32 iCancellationReasonID
	{
		get { return _iCancellationReasonID; }
		set 
		{ 
			_iCancellationReasonID = value;
			_iCancellationReasonIDSet = true;
		}
	}
	protected bool _iCancellationReasonIDSet;
	protected SqlInt32 _iCancellationReasonID = SqlInt32.Null;

	public SqlInt32 iStockBinLocationID
	{
		get { return _iStockBinLocationID; }
		set 
		{ 
			_iStockBinLocationID = value;
			_iStockBinLocationIDSet = true;
		}
	}
	protected bool _iStockBinLocationIDSet;
	protected SqlInt32 _iStockBinLocationID = SqlInt32.Null;

	/// <summary>
	/// Handled like xAttribute: a null parameter value when unset, and the SqlXml content, or NULL,
	/// when set.
	/// </summary>
	public SqlXml xBinLocations
	{
		get { return _xBinLocations; }
		set 
		{ 
			_xBinLocations = value;
			_xBinLocationsSet = true;
		}
	}
	protected bool _xBinLocationsSet;
	protected SqlXml _xBinLocations = SqlXml.Null;

	/// <summary>
	/// The last parameter bound, a float with a 0.0 default like the other price fields.
	/// </summary>
	public SqlDouble fRecommendedRetailPrice
	{
		get { return _fRecommendedRetailPrice; }
		set 
		{ 
			_fRecommendedRetailPrice = value;
			_fRecommendedRetailPriceSet = true;
		}
	}
	protected bool _fRecommendedRetailPriceSet;
	protected SqlDouble _fRecommendedRetailPrice = SqlDouble.Null;
#endregion


	///<summary>
	///Executes the procedure and populates output parameters.
	///</summary>
	public virtual void Execute()
	{
		// Builds, runs and disposes one command per call; nothing from an earlier run's command is
		// reused. Only the properties and Set flags carry over, so a second call sends the same
		// inputs except @idInvoiceLines, which the first run may have changed, and fresh
		// DateTime.Now defaults.
		SqlCommand cmd = new SqlCommand();
		// Cleared first so a value from an earlier run never survives into this one. If the
		// procedure returns no code, the command is only streamed, or an exception escapes,
		// callers see 0.
		_returnValue = 0;
		// Attaches the context's transaction, if any, before the parameters are built; it is
		// attached again just before the run, after the connection is opened.
		if (DatabaseContext.DBTransaction != null)
		{
		    cmd.Transaction = DatabaseContext.DBTransaction;
		}

		// The connection belongs to DatabaseContext and is shared. This method may open it but
		// never closes or disposes it, so it stays open after the call.
		SqlConnection cn = DatabaseContext.DBConnection;
		try
		{

			cmd.Connection = cn;
			// The name is sent with CommandType.StoredProcedure, so SqlClient passes the
			// parameters by their names as an RPC call rather than as batch text.
			cmd.CommandText = @"[dbo].[_bspInvoiceStoreLines]";
			cmd.CommandType = CommandType.StoredProcedure;

			// The timeout is read from DatabaseContext.DefaultCommandTimeout on every call, so
			// changing that value affects the next Execute.
			cmd.CommandTimeout = DatabaseContext.DefaultCommandTimeout;

			// The return-value parameter is added first; its Value is read after the run to fill
			// ReturnValue.
			SqlParameter p0 = cmd.Parameters.Add("@RETURN_VALUE",SqlDbType.Int);
			p0.Direction = ParameterDirection.ReturnValue;

			// Typed BigInt to match the SqlInt64 property.
			SqlParameter p1 = cmd.Parameters.Add("@idInvoiceLines", SqlDbType.BigInt);
			if (_idInvoiceLinesSet)
			{
				// A flagged id is sent into the procedure and its updated value is read back, for
				// example when the object has already been through one Execute.
				p1.Direction = ParameterDirection.InputOutput;
			}
			else
			{
				// Unflagged: the procedure's value is only received, though the 0 assigned below
				// is still attached to the parameter.
				p1.Direction = ParameterDirection.Output;
			}
			// The '|| !IsNull' half matters only when a non-null value reached the protected field
			// without the setter, for example from a derived class. Through the public setter, the
			// flag alone decides.
			if (_idInvoiceLinesSet || !idInvoiceLines.IsNull)
			{
				p1.Value = idInvoiceLines;
			}
			else
			{
				p1.Value = 0;
			}

			// Every parameter from here on is Input only and is never read back after the run.
			SqlParameter p2 = cmd.Parameters.Add("@iInvoiceID", SqlDbType.BigInt);
			p2.Direction = ParameterDirection.Input;
			// This pattern repeats for every input. A raised flag or a present value sends the
			// property as it is, including an explicit Null, which reaches the server as NULL;
			// otherwise a type-specific default is sent. Example: an untouched iInvoiceID sends 0,
			// iInvoiceID = SqlInt64.Null sends NULL, and iInvoiceID = 7 sends 7.
			if (_iInvoiceIDSet || !iInvoiceID.IsNull)
			{
				p2.Value = iInvoiceID;
			}
			else
			{
				p2.Value = 0;
			}

			SqlParameter p3 = cmd.Parameters.Add("@DocType", SqlDbType.Int);
			p3.Direction = ParameterDirection.Input;
			if (_docTypeSet || !DocType.IsNull)
			{
				p3.Value = DocType;
			}
			else
			{
				p3.Value = 0;
			}

			SqlParameter p4 = cmd.Parameters.Add("@iOrigLineID", SqlDbType.BigInt);
			p4.Direction = ParameterDirection.Input;
			if (_iOrigLineIDSet || !iOrigLineID.IsNull)
			{
				p4.Value = iOrigLineID;
			}
			else
			{
				p4.Value = 0;
			}

			SqlParameter p5 = cmd.Parameters.Add("@iGrvLineID", SqlDbType.BigInt);
			p5.Direction = ParameterDirection.Input;
			if (_iGrvLineIDSet || !iGrvLineID.IsNull)
			{
				p5.Value = iGrvLineID;
			}
			else
			{
				p5.Value = 0;
			}

			SqlParameter p6 = cmd.Parameters.Add("@iStockCodeID", SqlDbType.Int);
			p6.Direction = ParameterDirection.Input;
			if (_iStockCodeIDSet || !iStockCodeID.IsNull)
			{
				p6.Value = iStockCodeID;
			}
			else
			{
				p6.Value = 0;
			}

			SqlParameter p7 = cmd.Parameters.Add("@cDescription", SqlDbType.VarChar);
			p7.Direction = ParameterDirection.Input;
			// Size caps the transmitted text: a 130-character description arrives as its first 100
			// characters.
			p7.Size = 100;
			if (_cDescriptionSet || !cDescription.IsNull)
			{
				p7.Value = cDescription;
			}
			else
			{
				// String.Empty, not DBNull, when the description was never set.
				p7.Value = String.Empty;
			}

			SqlParameter p8 = cmd.Parameters.Add("@fQuantity", SqlDbType.Float);
			p8.Direction = ParameterDirection.Input;
			p8.Precision = 15;
			p8.Scale = 0;
			if (_fQuantitySet || !fQuantity.IsNull)
			{
				p8.Value = fQuantity;
			}
			else
			{
				// The 0d literal makes the boxed default a double, matching the float parameter
				// type.
				p8.Value = 0d;
			}

			SqlParameter p9 = cmd.Parameters.Add("@iUnitsOfMeasureStockingID", SqlDbType.Int);
			p9.Direction = ParameterDirection.Input;
			if (_iUnitsOfMeasureStockingIDSet || !iUnitsOfMeasureStockingID.IsNull)
			{
				p9.Value = iUnitsOfMeasureStockingID;
			}
			else
			{
				p9.Value = 0;
			}

			SqlParameter p10 = cmd.Parameters.Add("@iUnitsOfMeasureCategoryID", SqlDbType.Int);
			p10.Direction = ParameterDirection.Input;
			if (_iUnitsOfMeasureCategoryIDSet || !iUnitsOfMeasureCategoryID.IsNull)
			{
				p10.Value = iUnitsOfMeasureCategoryID;
			}
			else
			{
				p10.Value = 0;
			}

			SqlParameter p11 = cmd.Parameters.Add("@iUnitsOfMeasureID", SqlDbType.Int);
			p11.Direction = ParameterDirection.Input;
			if (_iUnitsOfMeasureIDSet || !iUnitsOfMeasureID.IsNull)
			{
				p11.Value = iUnitsOfMeasureID;
			}
			else
			{
				p11.Value = 0;
			}

			SqlParameter p12 = cmd.Parameters.Add("@fQtyChange", SqlDbType.Float);
			p12.Direction = ParameterDirection.Input;
			p12.Precision = 15;
			p12.Scale = 0;
			if (_fQtyChangeSet || !fQtyChange.IsNull)
			{
				p12.Value = fQtyChange;
			}
			else
			{
				p12.Value = 0d;
			}

			SqlParameter p13 = cmd.Parameters.Add("@fQtyToProcess", SqlDbType.Float);
			p13.Direction = ParameterDirection.Input;
			p13.Precision = 15;
			p13.Scale = 0;
			if (_fQtyToProcessSet || !fQtyToProcess.IsNull)
			{
				p13.Value = fQtyToProcess;
			}
			else
			{
				p13.Value = 0d;
			}

			SqlParameter p14 = cmd.Parameters.Add("@fQtyLastProcess", SqlDbType.Float);
			p14.Direction = ParameterDirection.Input;
			p14.Precision = 15;
			p14.Scale = 0;
			if (_fQtyLastProcessSet || !fQtyLastProcess.IsNull)
			{
				p14.Value = fQtyLastProcess;
			}
			else
			{
				p14.Value = 0d;
			}

			SqlParameter p15 = cmd.Parameters.Add("@fQtyProcessed", SqlDbType.Float);
			p15.Direction = ParameterDirection.Input;
			p15.Precision = 15;
			p15.Scale = 0;
			if (_fQtyProcessedSet || !fQtyProcessed.IsNull)
			{
				p15.Value = fQtyProcessed;
			}
			else
			{
				p15.Value = 0d;
			}

			SqlParameter p16 = cmd.Parameters.Add("@fQtyReserved", SqlDbType.Float);
			p16.Direction = ParameterDirection.Input;
			p16.Precision = 15;
			p16.Scale = 0;
			if (_fQtyReservedSet || !fQtyReserved.IsNull)
			{
				p16.Value = fQtyReserved;
			}
			else
			{
				p16.Value = 0d;
			}

			SqlParameter p17 = cmd.Parameters.Add("@fQtyReservedChange", SqlDbType.Float);
			p17.Direction = ParameterDirection.Input;
			p17.Precision = 15;
			p17.Scale = 0;
			if (_fQtyReservedChangeSet || !fQtyReservedChange.IsNull)
			{
				p17.Value = fQtyReservedChange;
			}
			else
			{
				p17.Value = 0d;
			}

			SqlParameter p18 = cmd.Parameters.Add("@cLineNotes", SqlDbType.VarChar);
			p18.Direction = ParameterDirection.Input;
			// int.MaxValue as Size marks a varchar(max) parameter, so line notes are not
			// truncated.
			p18.Size = int.MaxValue;
			if (_cLineNotesSet || !cLineNotes.IsNull)
			{
				p18.Value = cLineNotes;
			}
			else
			{
				p18.Value = String.Empty;
			}

			SqlParameter p19 = cmd.Parameters.Add("@fUnitPriceExcl", SqlDbType.Float);
			p19.Direction = ParameterDirection.Input;
			p19.Precision = 15;
			p19.Scale = 0;
			if (_fUnitPriceExclSet || !fUnitPriceExcl.IsNull)
			{
				p19.Value = fUnitPriceExcl;
			}
			else
			{
				p19.Value = 0d;
			}

			SqlParameter p20 = cmd.Parameters.Add("@fUnitPriceIncl", SqlDbType.Float);
			p20.Direction = ParameterDirection.Input;
			p20.Precision = 15;
			p20.Scale = 0;
			if (_fUnitPriceInclSet || !fUnitPriceIncl.IsNull)
			{
				p20.Value = fUnitPriceIncl;
			}
			else
			{
				p20.Value = 0d;
			}

			SqlParameter p21 = cmd.Parameters.Add("@fUnitPriceExclForeign", SqlDbType.Float);
			p21.Direction = ParameterDirection.Input;
			p21.Precision = 15;
			p21.Scale = 0;
			if (_fUnitPriceExclForeignSet || !fUnitPriceExclForeign.IsNull)
			{
				p21.Value = fUnitPriceExclForeign;
			}
			else
			{
				p21.Value = 0d;
			}

			SqlParameter p22 = cmd.Parameters.Add("@fUnitPriceInclForeign", SqlDbType.Float);
			p22.Direction = ParameterDirection.Input;
			p22.Precision = 15;
			p22.Scale = 0;
			if (_fUnitPriceInclForeignSet || !fUnitPriceInclForeign.IsNull)
			{
				p22.Value = fUnitPriceInclForeign;
			}
			else
			{
				p22.Value = 0d;
			}

			SqlParameter p23 = cmd.Parameters.Add("@fUnitCost", SqlDbType.Float);
			p23.Direction = ParameterDirection.Input;
			p23.Precision = 15;
			p23.Scale = 0;
			if (_fUnitCostSet || !fUnitCost.IsNull)
			{
				p23.Value = fUnitCost;
			}
			else
			{
				p23.Value = 0d;
			}

			SqlParameter p24 = cmd.Parameters.Add("@fUnitCostForeign", SqlDbType.Float);
			p24.Direction = ParameterDirection.Input;
			p24.Precision = 15;
			p24.Scale = 0;
			if (_fUnitCostForeignSet || !fUnitCostForeign.IsNull)
			{
				p24.Value = fUnitCostForeign;
			}
			else
			{
				p24.Value = 0d;
			}

			SqlParameter p25 = cmd.Parameters.Add("@fLineDiscount", SqlDbType.Float);
			p25.Direction = ParameterDirection.Input;
			p25.Precision = 15;
			p25.Scale = 0;
			if (_fLineDiscountSet || !fLineDiscount.IsNull)
			{
				p25.Value = fLineDiscount;
			}
			else
			{
				p25.Value = 0d;
			}

			SqlParameter p26 = cmd.Parameters.Add("@iTaxTypeID", SqlDbType.Int);
			p26.Direction = ParameterDirection.Input;
			if (_iTaxTypeIDSet || !iTaxTypeID.IsNull)
			{
				p26.Value = iTaxTypeID;
			}
			else
			{
				p26.Value = 0;
			}

			SqlParameter p27 = cmd.Parameters.Add("@fTaxRate", SqlDbType.Float);
			p27.Direction = ParameterDirection.Input;
			p27.Precision = 15;
			p27.Scale = 0;
			if (_fTaxRateSet || !fTaxRate.IsNull)
			{
				p27.Value = fTaxRate;
			}
			else
			{
				p27.Value = 0d;
			}

			SqlParameter p28 = cmd.Parameters.Add("@iPriceListNameID", SqlDbType.Int);
			p28.Direction = ParameterDirection.Input;
			if (_iPriceListNameIDSet || !iPriceListNameID.IsNull)
			{
				p28.Value = iPriceListNameID;
			}
			else
			{
				p28.Value = 0;
			}

			SqlParameter p29 = cmd.Parameters.Add("@bIsSerialItem", SqlDbType.Bit);
			p29.Direction = ParameterDirection.Input;
			if (_bIsSerialItemSet || !bIsSerialItem.IsNull)
			{
				p29.Value = bIsSerialItem;
			}
			else
			{
				// Bit parameters default to false when unset.
				p29.Value = false;
			}

			SqlParameter p30 = cmd.Parameters.Add("@bIsWhseItem", SqlDbType.Bit);
			p30.Direction = ParameterDirection.Input;
			if (_bIsWhseItemSet || !bIsWhseItem.IsNull)
			{
				p30.Value = bIsWhseItem;
			}
			else
			{
				p30.Value = false;
			}

			SqlParameter p31 = cmd.Parameters.Add("@iWarehouseID", SqlDbType.Int);
			p31.Direction = ParameterDirection.Input;
			if (_iWarehouseIDSet || !iWarehouseID.IsNull)
			{
				p31.Value = iWarehouseID;
			}
			else
			{
				p31.Value = 0;
			}

			SqlParameter p32 = cmd.Parameters.Add("@iJobID", SqlDbType.BigInt);
			p32.Direction = ParameterDirection.Input;
			if (_iJobIDSet || !iJobID.IsNull)
			{
				p32.Value = iJobID;
			}
			else
			{
				p32.Value = 0;
			}

			SqlParameter p33 = cmd.Parameters.Add("@fAddCost", SqlDbType.Float);
			p33.Direction = ParameterDirection.Input;
			p33.Precision = 15;
			p33.Scale = 0;
			if (_fAddCostSet || !fAddCost.IsNull)
			{
				p33.Value = fAddCost;
			}
			else
			{
				p33.Value = 0d;
			}

			SqlParameter p34 = cmd.Parameters.Add("@fAddCostForeign", SqlDbType.Float);
			p34.Direction = ParameterDirection.Input;
			p34.Precision = 15;
			p34.Scale = 0;
			if (_fAddCostForeignSet || !fAddCostForeign.IsNull)
			{
				p34.Value = fAddCostForeign;
			}
			else
			{
				p34.Value = 0d;
			}

			SqlParameter p35 = cmd.Parameters.Add("@cTradeinItem", SqlDbType.VarChar);
			p35.Direction = ParameterDirection.Input;
			// 20-character limit for the trade-in item text.
			p35.Size = 20;
			if (_cTradeinItemSet || !cTradeinItem.IsNull)
			{
				p35.Value = cTradeinItem;
			}
			else
			{
				p35.Value = String.Empty;
			}

			SqlParameter p36 = cmd.Parameters.Add("@iLineRepID", SqlDbType.Int);
			p36.Direction = ParameterDirection.Input;
			if (_iLineRepIDSet || !iLineRepID.IsNull)
			{
				p36.Value = iLineRepID;
			}
			else
			{
				p36.Value = 0;
			}

			SqlParameter p37 = cmd.Parameters.Add("@iLineProjectID", SqlDbType.Int);
			p37.Direction = ParameterDirection.Input;
			if (_iLineProjectIDSet || !iLineProjectID.IsNull)
			{
				p37.Value = iLineProjectID;
			}
			else
			{
				p37.Value = 0;
			}

			SqlParameter p38 = cmd.Parameters.Add("@iLedgerAccountID", SqlDbType.Int);
			p38.Direction = ParameterDirection.Input;
			if (_iLedgerAccountIDSet || !iLedgerAccountID.IsNull)
			{
				p38.Value = iLedgerAccountID;
			}
			else
			{
				p38.Value = 0;
			}

			SqlParameter p39 = cmd.Parameters.Add("@iModule", SqlDbType.Int);
			p39.Direction = ParameterDirection.Input;
			if (_iModuleSet || !iModule.IsNull)
			{
				p39.Value = iModule;
			}
			else
			{
				p39.Value = 0;
			}

			SqlParameter p40 = cmd.Parameters.Add("@bChargeCom", SqlDbType.Bit);
			p40.Direction = ParameterDirection.Input;
			if (_bChargeComSet || !bChargeCom.IsNull)
			{
				p40.Value = bChargeCom;
			}
			else
			{
				p40.Value = false;
			}

			SqlParameter p41 = cmd.Parameters.Add("@bIsLotItem", SqlDbType.Bit);
			p41.Direction = ParameterDirection.Input;
			if (_bIsLotItemSet || !bIsLotItem.IsNull)
			{
				p41.Value = bIsLotItem;
			}
			else
			{
				p41.Value = false;
			}

			SqlParameter p42 = cmd.Parameters.Add("@iLotID", SqlDbType.BigInt);
			p42.Direction = ParameterDirection.Input;
			if (_iLotIDSet || !iLotID.IsNull)
			{
				p42.Value = iLotID;
			}
			else
			{
				p42.Value = 0;
			}

			SqlParameter p43 = cmd.Parameters.Add("@cLotNumber", SqlDbType.VarChar);
			p43.Direction = ParameterDirection.Input;
			// 50-character limit for the lot number.
			p43.Size = 50;
			if (_cLotNumberSet || !cLotNumber.IsNull)
			{
				p43.Value = cLotNumber;
			}
			else
			{
				p43.Value = String.Empty;
			}

			SqlParameter p44 = cmd.Parameters.Add("@dLotExpiryDate", SqlDbType.DateTime);
			p44.Direction = ParameterDirection.Input;
			if (_dLotExpiryDateSet || !dLotExpiryDate.IsNull)
			{
				p44.Value = dLotExpiryDate;
			}
			else
			{
				// DateTime.Now is read here while the parameters are built. An object whose
				// dLotExpiryDate was never set therefore sends the current local time as the
				// expiry, unless SqlDateTime.Null was assigned explicitly.
				p44.Value = DateTime.Now;
			}

			SqlParameter p45 = cmd.Parameters.Add("@iMFPID", SqlDbType.BigInt);
			p45.Direction = ParameterDirection.Input;
			if (_iMFPIDSet || !iMFPID.IsNull)
			{
				p45.Value = iMFPID;
			}
			else
			{
				p45.Value = 0;
			}

			SqlParameter p46 = cmd.Parameters.Add("@iLineID", SqlDbType.Int);
			p46.Direction = ParameterDirection.Input;
			if (_iLineIDSet || !iLineID.IsNull)
			{
				p46.Value = iLineID;
			}
			else
			{
				p46.Value = 0;
			}

			SqlParameter p47 = cmd.Parameters.Add("@iLinkedLineID", SqlDbType.BigInt);
			p47.Direction = ParameterDirection.Input;
			if (_iLinkedLineIDSet || !iLinkedLineID.IsNull)
			{
				p47.Value = iLinkedLineID;
			}
			else
			{
				p47.Value = 0;
			}

			SqlParameter p48 = cmd.Parameters.Add("@cLineUserFields", SqlDbType.VarChar);
			p48.Direction = ParameterDirection.Input;
			// varchar(max) for the user fields, the same as the line notes.
			p48.Size = int.MaxValue;
			if (_cLineUserFieldsSet || !cLineUserFields.IsNull)
			{
				p48.Value = cLineUserFields;
			}
			else
			{
				p48.Value = String.Empty;
			}

			SqlParameter p49 = cmd.Parameters.Add("@iBranchID", SqlDbType.Int);
			p49.Direction = ParameterDirection.Input;
			if (_iBranchIDSet || !iBranchID.IsNull)
			{
				p49.Value = iBranchID;
			}
			else
			{
				p49.Value = 0;
			}

			SqlParameter p50 = cmd.Parameters.Add("@iUnitPriceOverrideReasonID", SqlDbType.Int);
			p50.Direction = ParameterDirection.Input;
			if (_iUnitPriceOverrideReasonIDSet || !iUnitPriceOverrideReasonID.IsNull)
			{
				p50.Value = iUnitPriceOverrideReasonID;
			}
			else
			{
				p50.Value = 0;
			}

			SqlParameter p51 = cmd.Parameters.Add("@iLineDiscountReasonID", SqlDbType.Int);
			p51.Direction = ParameterDirection.Input;
			if (_iLineDiscountReasonIDSet || !iLineDiscountReasonID.IsNull)
			{
				p51.Value = iLineDiscountReasonID;
			}
			else
			{
				p51.Value = 0;
			}

			SqlParameter p52 = cmd.Parameters.Add("@iReturnReasonID", SqlDbType.Int);
			p52.Direction = ParameterDirection.Input;
			if (_iReturnReasonIDSet || !iReturnReasonID.IsNull)
			{
				p52.Value = iReturnReasonID;
			}
			else
			{
				p52.Value = 0;
			}

			SqlParameter p53 = cmd.Parameters.Add("@iLineDocketMode", SqlDbType.Int);
			p53.Direction = ParameterDirection.Input;
			if (_iLineDocketModeSet || !iLineDocketMode.IsNull)
			{
				p53.Value = iLineDocketMode;
			}
			else
			{
				p53.Value = 0;
			}

			SqlParameter p54 = cmd.Parameters.Add("@fUnitPriceExclOrig", SqlDbType.Float);
			p54.Direction = ParameterDirection.Input;
			p54.Precision = 15;
			p54.Scale = 0;
			if (_fUnitPriceExclOrigSet || !fUnitPriceExclOrig.IsNull)
			{
				p54.Value = fUnitPriceExclOrig;
			}
			else
			{
				p54.Value = 0d;
			}

			SqlParameter p55 = cmd.Parameters.Add("@fUnitPriceInclOrig", SqlDbType.Float);
			p55.Direction = ParameterDirection.Input;
			p55.Precision = 15;
			p55.Scale = 0;
			if (_fUnitPriceInclOrigSet || !fUnitPriceInclOrig.IsNull)
			{
				p55.Value = fUnitPriceInclOrig;
			}
			else
			{
				p55.Value = 0d;
			}

			SqlParameter p56 = cmd.Parameters.Add("@fUnitPriceExclForeignOrig", SqlDbType.Float);
			p56.Direction = ParameterDirection.Input;
			p56.Precision = 15;
			p56.Scale = 0;
			if (_fUnitPriceExclForeignOrigSet || !fUnitPriceExclForeignOrig.IsNull)
			{
				p56.Value = fUnitPriceExclForeignOrig;
			}
			else
			{
				p56.Value = 0d;
			}

			SqlParameter p57 = cmd.Parameters.Add("@fUnitPriceInclForeignOrig", SqlDbType.Float);
			p57.Direction = ParameterDirection.Input;
			p57.Precision = 15;
			p57.Scale = 0;
			if (_fUnitPriceInclForeignOrigSet || !fUnitPriceInclForeignOrig.IsNull)
			{
				p57.Value = fUnitPriceInclForeignOrig;
			}
			else
			{
				p57.Value = 0d;
			}

			SqlParameter p58 = cmd.Parameters.Add("@iDeliveryMethodID", SqlDbType.Int);
			p58.Direction = ParameterDirection.Input;
			if (_iDeliveryMethodIDSet || !iDeliveryMethodID.IsNull)
			{
				p58.Value = iDeliveryMethodID;
			}
			else
			{
				p58.Value = 0;
			}

			SqlParameter p59 = cmd.Parameters.Add("@fQtyDeliver", SqlDbType.Float);
			p59.Direction = ParameterDirection.Input;
			p59.Precision = 15;
			p59.Scale = 0;
			if (_fQtyDeliverSet || !fQtyDeliver.IsNull)
			{
				p59.Value = fQtyDeliver;
			}
			else
			{
				p59.Value = 0d;
			}

			SqlParameter p60 = cmd.Parameters.Add("@dDeliveryDate", SqlDbType.DateTime);
			p60.Direction = ParameterDirection.Input;
			if (_dDeliveryDateSet || !dDeliveryDate.IsNull)
			{
				p60.Value = dDeliveryDate;
			}
			else
			{
				// The current local time again, read separately from the lot expiry default, so
				// the two sent values can differ slightly.
				p60.Value = DateTime.Now;
			}

			SqlParameter p61 = cmd.Parameters.Add("@iDeliveryStatus", SqlDbType.Int);
			p61.Direction = ParameterDirection.Input;
			if (_iDeliveryStatusSet || !iDeliveryStatus.IsNull)
			{
				p61.Value = iDeliveryStatus;
			}
			else
			{
				p61.Value = 0;
			}

			SqlParameter p62 = cmd.Parameters.Add("@bPromotionApplied", SqlDbType.Bit);
			p62.Direction = ParameterDirection.Input;
			if (_bPromotionAppliedSet || !bPromotionApplied.IsNull)
			{
				p62.Value = bPromotionApplied;
			}
			else
			{
				p62.Value = false;
			}

			SqlParameter p63 = cmd.Parameters.Add("@fPromotionPriceExcl", SqlDbType.Float);
			p63.Direction = ParameterDirection.Input;
			p63.Precision = 15;
			p63.Scale = 0;
			if (_fPromotionPriceExclSet || !fPromotionPriceExcl.IsNull)
			{
				p63.Value = fPromotionPriceExcl;
			}
			else
			{
				p63.Value = 0d;
			}

			SqlParameter p64 = cmd.Parameters.Add("@fPromotionPriceIncl", SqlDbType.Float);
			p64.Direction = ParameterDirection.Input;
			p64.Precision = 15;
			p64.Scale = 0;
			if (_fPromotionPriceInclSet || !fPromotionPriceIncl.IsNull)
			{
				p64.Value = fPromotionPriceIncl;
			}
			else
			{
				p64.Value = 0d;
			}

			SqlParameter p65 = cmd.Parameters.Add("@cPromotionCode", SqlDbType.VarChar);
			p65.Direction = ParameterDirection.Input;
			// 20-character limit for the promotion code.
			p65.Size = 20;
			if (_cPromotionCodeSet || !cPromotionCode.IsNull)
			{
				p65.Value = cPromotionCode;
			}
			else
			{
				p65.Value = String.Empty;
			}

			SqlParameter p66 = cmd.Parameters.Add("@fLength", SqlDbType.Float);
			p66.Direction = ParameterDirection.Input;
			p66.Precision = 15;
			p66.Scale = 0;
			if (_fLengthSet || !fLength.IsNull)
			{
				p66.Value = fLength;
			}
			else
			{
				p66.Value = 0d;
			}

			SqlParameter p67 = cmd.Parameters.Add("@fWidth", SqlDbType.Float);
			p67.Direction = ParameterDirection.Input;
			p67.Precision = 15;
			p67.Scale = 0;
			if (_fWidthSet || !fWidth.IsNull)
			{
				p67.Value = fWidth;
			}
			else
			{
				p67.Value = 0d;
			}

			SqlParameter p68 = cmd.Parameters.Add("@fHeight", SqlDbType.Float);
			p68.Direction = ParameterDirection.Input;
			p68.Precision = 15;
			p68.Scale = 0;
			if (_fHeightSet || !fHeight.IsNull)
			{
				p68.Value = fHeight;
			}
			else
			{
				p68.Value = 0d;
			}

			SqlParameter p69 = cmd.Parameters.Add("@iPieces", SqlDbType.Int);
			p69.Direction = ParameterDirection.Input;
			if (_iPiecesSet || !iPieces.IsNull)
			{
				p69.Value = iPieces;
			}
			else
			{
				p69.Value = 0;
			}

			SqlParameter p70 = cmd.Parameters.Add("@iPiecesToProcess", SqlDbType.Int);
			p70.Direction = ParameterDirection.Input;
			if (_iPiecesToProcessSet || !iPiecesToProcess.IsNull)
			{
				p70.Value = iPiecesToProcess;
			}
			else
			{
				p70.Value = 0;
			}

			SqlParameter p71 = cmd.Parameters.Add("@iPiecesLastProcess", SqlDbType.Int);
			p71.Direction = ParameterDirection.Input;
			if (_iPiecesLastProcessSet || !iPiecesLastProcess.IsNull)
			{
				p71.Value = iPiecesLastProcess;
			}
			else
			{
				p71.Value = 0;
			}

			SqlParameter p72 = cmd.Parameters.Add("@iPiecesProcessed", SqlDbType.Int);
			p72.Direction = ParameterDirection.Input;
			if (_iPiecesProcessedSet || !iPiecesProcessed.IsNull)
			{
				p72.Value = iPiecesProcessed;
			}
			else
			{
				p72.Value = 0;
			}

			SqlParameter p73 = cmd.Parameters.Add("@iPiecesReserved", SqlDbType.Int);
			p73.Direction = ParameterDirection.Input;
			if (_iPiecesReservedSet || !iPiecesReserved.IsNull)
			{
				p73.Value = iPiecesReserved;
			}
			else
			{
				p73.Value = 0;
			}

			SqlParameter p74 = cmd.Parameters.Add("@iPiecesDeliver", SqlDbType.Int);
			p74.Direction = ParameterDirection.Input;
			if (_iPiecesDeliverSet || !iPiecesDeliver.IsNull)
			{
				p74.Value = iPiecesDeliver;
			}
			else
			{
				p74.Value = 0;
			}

			SqlParameter p75 = cmd.Parameters.Add("@fQuantityUR", SqlDbType.Float);
			p75.Direction = ParameterDirection.Input;
			p75.Precision = 15;
			p75.Scale = 0;
			if (_fQuantityURSet || !fQuantityUR.IsNull)
			{
				p75.Value = fQuantityUR;
			}
			else
			{
				p75.Value = 0d;
			}

			SqlParameter p76 = cmd.Parameters.Add("@fQtyChangeUR", SqlDbType.Float);
			p76.Direction = ParameterDirection.Input;
			p76.Precision = 15;
			p76.Scale = 0;
			if (_fQtyChangeURSet || !fQtyChangeUR.IsNull)
			{
				p76.Value = fQtyChangeUR;
			}
			else
			{
				p76.Value = 0d;
			}

			SqlParameter p77 = cmd.Parameters.Add("@fQtyToProcessUR", SqlDbType.Float);
			p77.Direction = ParameterDirection.Input;
			p77.Precision = 15;
			p77.Scale = 0;
			if (_fQtyToProcessURSet || !fQtyToProcessUR.IsNull)
			{
				p77.Value = fQtyToProcessUR;
			}
			else
			{
				p77.Value = 0d;
			}

			SqlParameter p78 = cmd.Parameters.Add("@fQtyLastProcessUR", SqlDbType.Float);
			p78.Direction = ParameterDirection.Input;
			p78.Precision = 15;
			p78.Scale = 0;
			if (_fQtyLastProcessURSet || !fQtyLastProcessUR.IsNull)
			{
				p78.Value = fQtyLastProcessUR;
			}
			else
			{
				p78.Value = 0d;
			}

			SqlParameter p79 = cmd.Parameters.Add("@fQtyProcessedUR", SqlDbType.Float);
			p79.Direction = ParameterDirection.Input;
			p79.Precision = 15;
			p79.Scale = 0;
			if (_fQtyProcessedURSet || !fQtyProcessedUR.IsNull)
			{
				p79.Value = fQtyProcessedUR;
			}
			else
			{
				p79.Value = 0d;
			}

			SqlParameter p80 = cmd.Parameters.Add("@fQtyReservedUR", SqlDbType.Float);
			p80.Direction = ParameterDirection.Input;
			p80.Precision = 15;
			p80.Scale = 0;
			if (_fQtyReservedURSet || !fQtyReservedUR.IsNull)
			{
				p80.Value = fQtyReservedUR;
			}
			else
			{
				p80.Value = 0d;
			}

			SqlParameter p81 = cmd.Parameters.Add("@fQtyReservedChangeUR", SqlDbType.Float);
			p81.Direction = ParameterDirection.Input;
			p81.Precision = 15;
			p81.Scale = 0;
			if (_fQtyReservedChangeURSet || !fQtyReservedChangeUR.IsNull)
			{
				p81.Value = fQtyReservedChangeUR;
			}
			else
			{
				p81.Value = 0d;
			}

			SqlParameter p82 = cmd.Parameters.Add("@fQtyDeliverUR", SqlDbType.Float);
			p82.Direction = ParameterDirection.Input;
			p82.Precision = 15;
			p82.Scale = 0;
			if (_fQtyDeliverURSet || !fQtyDeliverUR.IsNull)
			{
				p82.Value = fQtyDeliverUR;
			}
			else
			{
				p82.Value = 0d;
			}

			SqlParameter p83 = cmd.Parameters.Add("@iSalesWhseID", SqlDbType.Int);
			p83.Direction = ParameterDirection.Input;
			if (_iSalesWhseIDSet || !iSalesWhseID.IsNull)
			{
				p83.Value = iSalesWhseID;
			}
			else
			{
				p83.Value = 0;
			}

			SqlParameter p84 = cmd.Parameters.Add("@iAttributeGroupID", SqlDbType.Int);
			p84.Direction = ParameterDirection.Input;
			if (_iAttributeGroupIDSet || !iAttributeGroupID.IsNull)
			{
				p84.Value = iAttributeGroupID;
			}
			else
			{
				p84.Value = 0;
			}

			SqlParameter p85 = cmd.Parameters.Add("@xAttribute", SqlDbType.Xml);
			p85.Direction = ParameterDirection.Input;
			if (_xAttributeSet || !xAttribute.IsNull)
			{
				p85.Value = xAttribute;
			}
			else
			{
				// A null Value rather than DBNull means ADO.NET supplies no value for @xAttribute.
				// The procedure's own default for it then applies, and the call fails if the
				// procedure declares none.
				p85.Value = null;
			}

			SqlParameter p86 = cmd.Parameters.Add("@iMajorIndustryCodeID", SqlDbType.Int);
			p86.Direction = ParameterDirection.Input;
			if (_iMajorIndustryCodeIDSet || !iMajorIndustryCodeID.IsNull)
			{
				p86.Value = iMajorIndustryCodeID;
			}
			else
			{
				p86.Value = 0;
			}

			SqlParameter p87 = cmd.Parameters.Add("@iCancellationReasonID", SqlDbType.Int);
			p87.Direction = ParameterDirection.Input;
			if (_iCancellationReasonIDSet || !iCancellationReasonID.IsNull)
			{
				p87.Value = iCancellationReasonID;
			}
			else
			{
				p87.Value = 0;
			}

			SqlParameter p88 = cmd.Parameters.Add("@iStockBinLocationID", SqlDbType.Int);
			p88.Direction = ParameterDirection.Input;
			if (_iStockBinLocationIDSet || !iStockBinLocationID.IsNull)
			{
				p88.Value = iStockBinLocationID;
			}
			else
			{
				p88.Value = 0;
			}

			SqlParameter p89 = cmd.Parameters.Add("@xBinLocations", SqlDbType.Xml);
			p89.Direction = ParameterDirection.Input;
			if (_xBinLocationsSet || !xBinLocations.IsNull)
			{
				p89.Value = xBinLocations;
			}
			else
			{
				// The same null-value handling applies to @xBinLocations.
				p89.Value = null;
			}

			SqlParameter p90 = cmd.Parameters.Add("@fRecommendedRetailPrice", SqlDbType.Float);
			p90.Direction = ParameterDirection.Input;
			p90.Precision = 15;
			p90.Scale = 0;
			if (_fRecommendedRetailPriceSet || !fRecommendedRetailPrice.IsNull)
			{
				p90.Value = fRecommendedRetailPrice;
			}
			else
			{
				p90.Value = 0d;
			}

			// Writes only when the shared trace switch is at verbose level. It logs the procedure
			// name, not the parameter values.
			Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Executing _bspInvoiceStoreLines");

			// Opens the shared connection only when it is closed; an already open connection is
			// used as it stands.
			if (cn.State == ConnectionState.Closed)
				cn.Open();

			// Attached again after opening, so the command carries the context's current
			// transaction at run time.
			if (DatabaseContext.DBTransaction != null)
			{
				cmd.Transaction = DatabaseContext.DBTransaction;
			}

			// Base-class hook called with the fully built command, after the connection is open
			// and the transaction attached, so changes it makes to the command take effect in the
			// run below.
			OnBeforeExecute(cmd);

			// When SQL output to a stream is on, the command is handed to
			// Defaults.AddCommandToStream instead of being executed.
			if (Defaults.OutputSqlToStream)
			{
				// Nothing runs against the server in this branch. _recordsAffected keeps its
				// previous value, and the reads below see only what the parameters already hold.
				Defaults.AddCommandToStream(cmd);
			}
			else
			{
				// Runs the procedure and stores the count SQL Server reports, which is -1 when the
				// procedure yields no row count.
				_recordsAffected = cmd.ExecuteNonQuery();
			}

			// Checks for both null and DBNull before the unboxing cast, since the cast to int
			// would throw on either.
			if (p0.Value != null && p0.Value != System.DBNull.Value)
			{
				// Replaces the 0 set at the start only when there is a real return code.
				_returnValue = (int)p0.Value;
			}
			// Reads the id the procedure produced, and a DBNull result becomes SqlInt64.Null.
			// Either way the assignment goes through the property setter and raises
			// _idInvoiceLinesSet, so the next Execute on this object sends @idInvoiceLines as
			// InputOutput.
			if (p1 != null && p1.Value != null)
			{
				// SqlValue gives the provider's SqlTypes form of the output, which is cast
				// straight to the property's type.
				if (p1.Value != System.DBNull.Value)
					idInvoiceLines = (SqlInt64)p1.SqlValue;
				else
					idInvoiceLines = SqlInt64.Null;
			}
			else
				idInvoiceLines = SqlInt64.Null;
		}
		finally
		{
			// Disposes only the command; the shared connection and transaction stay with
			// DatabaseContext. Any exception from building or running the command still propagates
			// after this runs.
			cmd.Dispose();
		}
	}

	/// <summary>
	/// Shallow copy through MemberwiseClone. Value fields and their Set flags are copied, so a
	/// clone sends the same parameters as its source, and both share any SqlXml instance.
	/// </summary>
	public object Clone()
	{
		// _returnValue and _recordsAffected are copied too, so a clone of an executed object
		// reports that run's results until it is executed itself.
		return MemberwiseClone();
	}

} //End of class InvoiceStoreLines

} //End of namespace SyreTra.Internal.Database
