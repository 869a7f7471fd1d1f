using System;
using System.Linq;

namespace SyreTra
{
    /// <summary>
    /// Image Types
    /// </summary>
    public enum ImageType
    {
      /// <summary>
      /// Not relevant
      /// </summary>
      [System.ComponentModel.Description("NotSupported")]
      InvalidImage,
      /// <summary>
      /// GIF Image type
      /// </summary>
      [System.ComponentModel.Description("TGIFImage")]
      GIFImage,
      /// <summary>
      /// PNG Image type
      /// </summary>
      [System.ComponentModel.Description("TPngImage")]
      PNGImage,    
      /// <summary>
      /// JPG Image type
      /// </summary>
      [System.ComponentModel.Description("TJPEGImage")]
      JPGImage,    
      /// <summary>
      /// JPEG Image type
      /// </summary>
      [System.ComponentModel.Description("TJPEGImage")]
      JPEGImage,    
      /// <summary>
      /// BMP Image type
      /// </summary>
      [System.ComponentModel.Description("TBitmap")]
      BMPImage,    
      /// <summary>
      /// TIF Image type
      /// </summary>
      [System.ComponentModel.Description("TdxSmartIm")]
      TIFImage,    
      /// <summary>
      /// TIF Image type
      /// </summary>
      [System.ComponentModel.Description("TdxSmartIm")]
      TIFFImage,    
      /// <summary>
      /// ICO Image type
      /// </summary>
      [System.ComponentModel.Description("TIcon")]
      ICOImage    
    } // ImageType

    /// <summary>
    /// Actions that can be logged against an incident
    /// </summary>
    public enum IncidentLogAction
    {
        /// <summary>
        /// Numbering starts at 1, so default(IncidentLogAction), which is 0, matches no defined
        /// action.
        /// </summary>
        Assign = 1,
        Action = 2,
        Acknowledge = 3,
        Close = 4,
        ReRoute = 5,
        ReOpen = 6,
        Escalate = 7,
        Email = 8,
        Approve = 9,
        Reject = 10
    }

    /// <summary>
    /// Enumeration for various granular methods
    /// </summary>
    public enum MethodType
    {
        /// <summary>
        /// The values are implicit (Save 0, Delete 1, Process 2), so inserting a member before
        /// Process renumbers it.
        /// </summary>
        Save,
        Delete,
        Process
    }

    /// <summary>
    /// Each member's Description holds a different string from its name. Code that reads the
    /// Description gets those strings, not the member names.
    /// </summary>
    public enum UDFTableName
    {
        /// <summary>
        /// The InvNum and _btblInvoiceLines descriptions are spelled the same as the TableName
        /// members.
        /// </summary>
        [System.ComponentModel.Description("InvNum")]
        InvoiceHeader,
        /// <summary>
        /// Keep this Description in step with the TableName member of the same spelling.
        /// </summary>
        [System.ComponentModel.Description("_btblInvoiceLines")]
        InvoiceLine,
        /// <summary>
        /// Other falls back to the "Unknown" description.
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        Other
    }

    /// <summary>
    /// Item being tracked via inventory control
    /// </summary>
    public enum InventoryCostingMethod
    {
        /// <summary>
        /// Only WeightedAverage is numbered explicitly. The rest follow by position: Latest 1,
        /// Lowest 2, Highest 3, Standard 4.
        /// </summary>
        WeightedAverage = 0,
        /// <summary>
        /// Inserting a member above Standard shifts its number from 4.
        /// </summary>
        Latest,
        Lowest,
        Highest,
        Standard
    }

    /// <summary>
    /// Integration method type for inventory control
    /// </summary>
    public enum InventoryIntegrationMethod
    {
        /// <summary>
        /// Perpetual is 0 and also the default value.
        /// </summary>
        Perpetual = 0,
        /// <summary>
        /// Periodic takes 1 by position.
        /// </summary>
        Periodic
    }

    /// <summary>
    /// Types of Inventory Operations
    /// </summary>
    public enum InventoryOperation
    {
        /// <summary>
        /// Decrease 0 and Increase 1 share their numbers with QuantityOperation. CostAdjustment (2)
        /// has no match there.
        /// </summary>
        Decrease = 0,
        /// <summary>
        /// Keep this at 1 while it lines up with QuantityOperation.Increase.
        /// </summary>
        Increase,
        CostAdjustment
    }

    /// <summary>
    /// Defines the Evolution support modules.  Essentially these are the various logically exclusive
    ///   data elements.
    /// </summary>
    public enum Module
    {
        /// <summary>
        /// Unknown is declared first but numbered 127, so default(Module), which is 0, matches no
        /// member. Every member has an explicit number, so declaration order does not matter.
        /// </summary>
        [System.ComponentModel.Description("Unknown")]
        Unknown = 127,
        /// <summary>
        /// General Ledger
        /// </summary>
        [System.ComponentModel.Description("GL")] GL = 4,
        /// <summary>
        /// Receivables
        /// </summary>
        [System.ComponentModel.Description("AR")] AR = 5,
        /// <summary>
        /// Payables
        /// </summary>
        [System.ComponentModel.Description("AP")] AP = 6,
        /// <summary>
        /// Inventory
        /// </summary>
        [System.ComponentModel.Description("Inventory")] Inventory = 11,
        /// <summary>
        /// Inventory GL
        /// </summary>
        [System.ComponentModel.Description("InventoryGL")] InventoryGL = 98,
        /// <summary>
        /// Job Costing
        /// </summary>
        [System.ComponentModel.Description("JobCosting")] JobCosting = 99
    }

    /// <summary>
    /// Every value here is implicit and taken from position, starting at 0 with Tax. Adding,
    /// removing or reordering a member renumbers every member after it.
    /// </summary>
    public enum ModuleID
    {
        Tax,
        TaxAR,
        TaxAP,
        Bnk,
        Oth,
        /// <summary>
        /// The space before the comma has no effect on the name or value.
        /// </summary>
        JL ,
        CB,
        CBAR,
        CBAP,
        SADJ,
        IJr,
        AcPrf,
        Inv,
        Crn,
        Grv,
        Rts,
        APTx,
        ARTx,
        OInv,
        OGrv,
        BOM,
        WTrf,
        WIBTI,
        WIBTR,
        JCI,
        JCS,
        JCG,
        JCM,
        POS,
        POSI,
        POSC,
        MFDR,
        MFRT,
        MFMF,
        MFWA,
        MFR4MF,
        MFBP,
        MFRP,
        MFUM,
        MFVAI,
        MFVAO,
        MFR4UNMF,
        BtAR,
        BtAP,
        RPOS,
        /// <summary>
        /// Adding members after PURGE is the only change that keeps the existing numbers.
        /// </summary>
        PURGE
    }

    /// <summary>
    /// Table notes applies to
    /// </summary>
    public enum NoteTableName
    {
        /// <summary>
        /// Every value is explicit, so 0 is both the default and Unknown.
        /// </summary>
        Unknown = 0,
        Client = 1,
        StkItem = 2,
        Vendor = 3
    } // NoteTableName

    /// <summary>
    /// Value is 0 and Percentage is 1, by position.
    /// </summary>
    public enum PropertyDirection
    {
        Value,
        Percentage
    }

    /// <summary>
    /// Reset is 0 and therefore the default. Update is 1.
    /// </summary>
    public enum QuantityDirection
    {
        Reset,
        Update
    }

    /// <summary>
    /// Data object types for quantity entries
    /// </summary>
    public enum QuantityEntryType
    {
        /// <summary>
        /// Invoice/Order Line
        /// </summary>
        Line,
        /// <summary>
        /// Invoice/Order Line Detail
        /// </summary>
        LineDetail
    }
    /// <summary>
    /// Group object for the quantity information
    /// </summary>
    public enum QuantityGroupType
    {
        /// <summary>
        /// Invoice/Order Batch or Line
        /// </summary>
        BatchLine,
        /// <summary>
        /// Inventory Transaction
        /// </summary>
        InventoryTransaction
    }

    /// <summary>
    /// Decrease 0 and Increase 1 match the first two InventoryOperation values.
    /// </summary>
    public enum QuantityOperation
    {
        Decrease,
        Increase
    }

    /// <summary>
    /// Values run by position from InventoryTransaction 0 to JobCard 3.
    /// </summary>
    public enum QuantitySource
    {
        /// <summary>
        /// Stock transaction
        /// </summary>
        InventoryTransaction,
        /// <summary>
        /// Invoice, Credit Note, etc.
        /// </summary>
        InventoryDocument,
        /// <summary>
        /// Warehouse Inter-Branch Transfer
        /// </summary>
        IBT,
        /// <summary>
        /// Job Card
        /// </summary>
        JobCard
    }

    /// <summary>
    /// Quantity is 0 and the default. ToProcess is 1 and Reserved is 2.
    /// </summary>
    public enum QuantityType
    {
        /// <summary>
        /// Quanity on hand
        /// </summary>
        Quantity,
        /// <summary>
        /// Quantity available to process
        /// </summary>
        ToProcess,
        /// <summary>
        /// Quantity Reserved for a transaction
        /// </summary>
        Reserved
    }

    /// <summary>
    /// Uninitialised is 0, so a default value reads as not yet set rather than as a document mode.
    /// </summary>
    public enum RetailDocketMode
    {
        Uninitialised,
        Invoice,
        Return,
        Quote,
        Order,
        LayBy,
        Archive,
        KeepAside
    }

    /// <summary>
    /// Types of Retail Operations
    /// </summary>
    public enum RetailOperation
    {
        /// <summary>
        /// Return is explicitly 1 here, while in RetailDocumentType Return is 2. The numbers cannot
        /// be used across the two enums.
        /// </summary>
        Sale = 0,
        Return = 1
    }

    /// <summary>
    /// Type of Retail Document
    /// </summary>
    public enum RetailDocumentType
    {
        /// <summary>
        /// Quote is 0, Invoice 1 and Return 2, by position.
        /// </summary>
        Quote = 0,
        Invoice,
        Return
    }

    /// <summary>
    /// None is 0 and the default. The other members run by position from Invoice 1 to LaybyRefund
    /// 17, so an insertion shifts everything after it.
    /// </summary>
    public enum RetailTransactions
    {
        None = 0,
        Invoice,
        Order,
        DeliverNote,
        CreditNote,
        Quote,
        Layby,
        KeepAside,
        GoodsIssueVoucher,
        CustomerGoodsReturn,
        Cashup,
        CashDrawerHandover,
        PettyCash,
        CashPickup,
        Receipt,
        Refund,
        LaybyReceipt,
        LaybyRefund
    }

    /// <summary>
    /// Serial Number, Lot and bin locations
    /// </summary>
    public enum SerialNumberClassType
    {
        /// <summary>
        /// Order Detail
        /// </summary>
        OrderDetail = 0,
        /// <summary>
        /// Retail Docket Detail
        /// </summary>
        RetailDocketDetail,
        /// <summary>
        /// Warehouse Inter-Branch Transfer Detail
        /// </summary>
        WarehouseIBTDetail,
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 10
    }

    /// <summary>
    /// Serial Number location
    /// </summary>
    public enum SerialNumberLocation
    {
        /// <summary>
        /// Supplier 0 and the members after it run by position: InStock 1, Customer 2, OutOfStock
        /// 3, BoM 4.
        /// </summary>
        Supplier = 0,
        InStock,
        Customer,
        OutOfStock,
        BoM,
        /// <summary>
        /// This is set explicitly to 6, so 5 is skipped and no member has that value.
        /// </summary>
        JobWIP = 6,
        /// <summary>
        /// Unknown is 9, which leaves 7 and 8 unused.
        /// </summary>
        Unknown = 9
    }

    /// <summary>
    /// Types of Statistical clients to respond to statistical requests
    /// </summary>
    public enum StatClientType
    {
        /// <summary>
        /// None
        /// </summary>
        [System.ComponentModel.Description("None")]
        None,
        /// <summary>
        /// SyreTra Desktop client
        /// </summary>
        [System.ComponentModel.Description("Evolution")]
        Evolution,
        /// <summary>
        /// Pastel SDK
        /// </summary>
        [System.ComponentModel.Description("Pastel SDK")]
        PastelSDK,
        /// <summary>
        /// Pastel UI
        /// </summary>
        [System.ComponentModel.Description("Pastel UI")]
        PastelUI
    } // StatClientType

    /// <summary>
    /// Types of Stats to be submitted
    /// </summary>
    public enum StatLogType
    {
        /// <summary>
        /// None is 0 and the default. Every description is spelled the same as its member name.
        /// </summary>
        [System.ComponentModel.Description("None")]
        None,
        [System.ComponentModel.Description("Login")]
        Login,
        [System.ComponentModel.Description("DataRowCount")]
        DataRowCount,
        [System.ComponentModel.Description("DatabaseSize")]
        DatabaseSize,
        [System.ComponentModel.Description("PaymentBasedTax")]
        PaymentBasedTax,
        [System.ComponentModel.Description("NegativeQty")]
        NegativeQty,
        [System.ComponentModel.Description("PerpetualStock")]
        PerpetualStock,
        [System.ComponentModel.Description("CostPerWarehouse")]
        CostPerWarehouse,
        [System.ComponentModel.Description("AllowPOSTender")]
        AllowPOSTender,
        [System.ComponentModel.Description("UseDimensions")]
        UseDimensions,
        /// <summary>
        /// Members are numbered by position, so ThreeStageInvoice is 10. Add new members after it
        /// to keep existing numbers.
        /// </summary>
        [System.ComponentModel.Description("ThreeStageInvoice")]
        ThreeStageInvoice
    } // StatLogType

    /// <summary>
    /// InvNum is 0 and _btblInvoiceLines is 1. Unlike UDFTableName, the names are the table
    /// spellings themselves.
    /// </summary>
    public enum TableName
    {
        InvNum,
        _btblInvoiceLines
    } // TableName

    /// <summary>
    /// Transaction Tax Mode.
    /// </summary>
    public enum TaxMode
    {
        /// <summary>
        /// Tax amount is added to the transaction detail amounts
        ///     Exemples:
        ///     Tax = 'Exclusive'
        ///     100 is added to the transaction amount
        ///     User enters 100, calculated tax = 14 and TaxExclusive = 114
        /// </summary>
        Exclusive,
        /// <summary>
        /// Tax amount is taken from the transaction detail amounts
        ///     Exemples:
        ///     Tax = 'Inclusive'
        ///     100 is taken from the transaction amount
        ///     User enters 100, calculated tax=16.49 and TaxExclusive=83.51
        /// </summary>
        Inclusive
    } // TaxMode

    /// <summary>
    /// Finalized is 0, so a default TradingSessionStatus reads as Finalized rather than Active.
    /// </summary>
    public enum TradingSessionStatus
    {
        Finalized,
        CashedUp,
        Active
    }

    /// <summary>
    /// Type of tender for a POS transaction
    /// </summary>
    public enum TypeOfTender
    {
        /// <summary>
        /// Cash is 0 and therefore the default tender.
        /// </summary>
        Cash,
        Card,
        Cheque,
        Other
    }

    /// <summary>
    /// Module Code to which a UDF line refers.
    /// </summary>
    public enum UDFLineModule
    {
        /// <summary>
        /// Invalid is 0 and the default. The other values are explicit and declared out of numeric
        /// order (Payables 5 comes before Inventory 2), so order does not affect them.
        /// </summary>
        [System.ComponentModel.Description("Invalid")]
        Invalid = 0,

        /// <summary>
        /// General Ledger
        /// </summary>
        [System.ComponentModel.Description("GL")]
        GL = 1,

        /// <summary>
        /// Accounts Payable
        /// </summary>
        [System.ComponentModel.Description("Payables")]
        Payables = 5,

        /// <summary>
        /// Inventory
        /// </summary>
        [System.ComponentModel.Description("Inventory")]
        Inventory = 2,

        /// <summary>
        /// Inventory GL
        /// </summary>
        [System.ComponentModel.Description("InventoryGL")]
        InventoryGL = 3,

        /// <summary>
        /// Payroll
        /// </summary>
        [System.ComponentModel.Description("Payroll")]
        Workers = 4
    }

    /// <summary>
    /// Data types allowable in the Evolution Custom fields and Form user data fields
    /// </summary>
    public enum UDFType
    {
        /// <summary>
        /// String is 0, and the values run by position up to LookUpList at 5.
        /// </summary>
        String,
        Integer,
        Double,
        Date,
        Bool,
        LookUpList,
        /// <summary>
        /// Unknown is set to 99, so 6 to 98 are unused.
        /// </summary>
        Unknown = 99
    }

    /// <summary>
    /// Determines the pair of invoice numbers of a supplier or customer document.
    /// </summary>
    public enum UniqueDocumentNumber
    {
        /// <summary>
        /// ExtOrdNum is 0 and SupInvNum is 1, by position.
        /// </summary>
        ExtOrdNum,
        SupInvNum
    }

    /// <summary>
    /// Types of Purchase Document's UDF
    /// </summary>
    public enum UserFieldDocumentType
    {
        /// <summary>
        /// Sales Order
        /// </summary>
        [System.ComponentModel.Description("IDSOrd")]
        SalesOrder,
        /// <summary>
        /// Purchase Order
        /// </summary>
        [System.ComponentModel.Description("IDPOrd")]
        PurchaseOrder,
        /// <summary>
        /// Invoice
        /// </summary>
        [System.ComponentModel.Description("IDInv")]
        Invoice,
        /// <summary>
        /// Credit Note
        /// </summary>
        [System.ComponentModel.Description("IDCrn")]
        CreditNote,
        /// <summary>
        /// Goods Received Voucher
        /// </summary>
        [System.ComponentModel.Description("IDGrv")]
        GoodsReceivedVoucher,
        /// <summary>
        /// Return To Supplier
        /// </summary>
        [System.ComponentModel.Description("IDRts")]
        ReturnToSupplier

    } //UserFieldDocumentType

    /// <summary>
    /// Types of XML Document fragments to use during XML parsing
    /// </summary>
    public enum XMLParseType
    {
        /// <summary>
        /// Stock Transaction quantity group
        /// </summary>
        AttributeQuantityGroup,
        /// <summary>
        /// Stock Transaction quantity
        /// </summary>
        AttributeQuantity,
        /// <summary>
        /// Stock Transaction Line quantity Group
        /// </summary>
        AttributeTxQuantityGroup,
        /// <summary>
        /// Stock Transaction Line quantity
        /// </summary>
        AttributeTxQuantity
    } // XMLParseType

} // namespace
