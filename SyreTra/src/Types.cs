/*
 * Enumerations used across the namespace for account ageing, batches, cash-ups, documents and IBT
 * processing, plus an interface for objects tied to a branch. Most enums start at 0, so an
 * unassigned field of one of these types holds its first member. The exceptions are noted where
 * the default or the numbering differs.
 */
namespace SyreTra
{
    public enum AccountAgeingMethod
    {
        OpenItem = 0,
        BalanceForward = 1,
    }

    public enum AgeingDate
    {
        InvoiceDate = 0,
        StatementDate = 1,
    }

    public enum AgingIntervalOption
    {
        ThirtyDays = 0,	        // Each interval consists of a period of 30 days  
        SevenDays = 1,			// Each interval consists of a period of 7 days  
        Custom = 2,				// Each interval consists of a custom period.
    }

    public enum AgingModule
    {
        AR = 0,		// Accounts Receivable
        AP = 1,		// Accounts Payable
    }

    public enum AgingTypeOption
    {
        DateOfInvoice = 0,	// Age the outstanding balance based on the date of the invoice.
        DateOfStatement = 1,	// Age the outstanding balance based on the date of the statement. 
    }

    public enum AttributeClassType
    {
        InventoryItem = 0,
        GeneralLedger = 1,
        OrderTransaction = 2,
    }

    public enum AutoPaymentMethod
    {
        EFT = 0,
        Cheque = 1,
    }

    public enum BatchHistoryAction
    {
        Unknown = 0,
        Save = 1,
        Post = 2,
        Restore = 3,
    }

    public enum BatchLockType
    {
        Application = 0,
        API = 1,
    }

    /// <summary>
    /// Unknown is -1, outside the 0–2 range of real modules, so a default-initialised BatchModule
    /// reads as AccountsReceivable, not Unknown.
    /// </summary>
    public enum BatchModule
    {
        Unknown = -1,
        AccountsReceivable = 0,
        AccountsPayable = 1,
        GeneralLedger = 2,
    }

    public enum BatchPermissionType
    {
        AllAgentsAndGroups = 0,
        OneGroup = 1,
        OneAgent = 2,
    }

    public enum CashupStatus
    {
        Active = 0,
        Finalized = 1,
    }

    /// <summary>
    /// None is 0, so a CashupType that was never assigned reads as None.
    /// </summary>
    public enum CashupType
    {
        None = 0,
        Card = 1,
        Cheque = 2,
        CashPickups = 3,
        PettyCash = 4,
        Other = 5
    }

    /// <summary>
    /// Customer and Supplier have the same values as AccountsReceivable and AccountsPayable, so
    /// ToString on such a value may return either name.
    /// </summary>
    public enum DCModule
    {
        Unknown = -1,
        AccountsReceivable = 0,
        AccountsPayable = 1,
        // BatchBase names the two account kinds by their accounts.
        Customer = AccountsReceivable,
        Supplier = AccountsPayable,
    }

    public enum DenominationType
    {
        Float = 0,
        Cash = 1,
        None = 2,
    }

    /// <summary>
    /// The values are not contiguous: 0 and 5–7 have no name, so a default DocumentState is not any
    /// named member.
    /// </summary>
    public enum DocumentState
    {
        Unprocessed = 1,
        Quote = 2,
        PartiallyProcessed = 3,
        Archived = 4,
        Pending = 8,
    }

    public enum DocumentTotalRoundingStrategy
    {
        Up = 0,
        Down = 1,
        Nearest = 2,
    }

    /// <summary>
    /// The value 8 is not used, and Unknown is 999, not 0, so a default DocumentType reads as
    /// Invoice.
    /// </summary>
    public enum DocumentType
    {
        Invoice = 0,
        CreditNote = 1,
        GoodsReceivedVoucher = 2,
        ReturnToSupplier = 3,
        SalesOrder = 4,
        PurchaseOrder = 5,
        POSInvoice = 6,
        POSCreditNote = 7,
        RetailDocket = 9,
        DeliveryNote = 100,	// or cash sale

        Unknown = 999,
    }

    public enum EntryType
    {
        Line = 0,		// Evolution 2010 - 'NoAttributes'
        Matrix = 1		// Evolution 2010 - 'ValueAttributes'
    }

    /// <summary>
    /// None is -1 and 3 is skipped, so a cast from the integer 3 gives an unnamed value.
    /// </summary>
    public enum IBTAction
    {
        None = -1,
        Saved = 0,
        Issue = 1,
        ShipStock = 2,
        IssueAndShip = 4,
        SaveReceipt = 5,
        Acknowledge = 6,
        ReceiveStock = 7,
        Completed = 8
    }

    public enum IBTQuantityType
    {
        Issued = 0,
        Received = 1,
        Damaged = 2,
        Variance = 3,
    }

    public enum IBTStatus
    {
        UnprocessedIssue = 0,
        InTransit = 1,
        Completed = 2,
        UnprocessedRequest = 3,
        Requested = 4,
        CompletedRequest = 5,
        StockIssued = 6,
        StockAcknowledged = 7,
    }

    public enum IBTType
    {
        New = 0,
        Existing = 1
    }

    /// <summary>
    /// Implemented by types that expose their branch both as an integer ID and as a Branch object.
    /// </summary>
    public interface IBranched
    {
        int BranchID { get; }

        Branch Branch { get; }
    }
}
