/*
 * Declares the abstract contract that inventory documents implement. It covers type, state and
 * references, account and dates, addresses, delivery, message lines, tracking, currency, detail
 * lines, discounts and totals. It holds no state or logic of its own; each derived document
 * supplies the storage and rules for every member.
 */
using System;
using SyreTra.Internal;
using Database = SyreTra.Internal.Database;
using SyreTra.BizUtils;

namespace SyreTra
{
    /// <summary>
    /// Application internal base class for all Evolution inventory documents. The sales quote, sales order, 
    /// cash sale, and tax invoice are examples of internal Evolution inventory documents.
    /// </summary>
    /// <seealso cref="InventoryDocument"/>
    internal abstract class InventoryDocumentBase : BranchedRecordBase
    {
        /// <summary>
        /// Gets the document type.
        /// </summary>
        public abstract DocumentType Type { get; }

        /// <summary>
        /// Gets the state of the document.
        /// </summary>
        public abstract DocumentState State { get; }

        /// <summary>
        /// Version and Flag are read-only integers whose meaning each implementation defines.
        /// </summary>
        public abstract int Version { get; }
        public abstract int Flag { get; }
        /// <summary>
        /// Read-only link to another document of the same base type.
        /// </summary>
        public abstract InventoryDocumentBase OriginalDocument { get; }

        /// <summary>
        /// Gets the document reference 1.
        /// </summary>
        public abstract string Reference { get; }

        /// <summary>
        /// Gets the document reference 2.
        /// </summary>
        public abstract string Reference2 { get; }

        // General tab of transactions
        public abstract DrCrAccount Account { get; set; }
        public abstract int AccountID { get; set; }
        public abstract string Description { get; set; }
        public abstract DateTime InvoiceDate { get; set; }
        public abstract DateTime OrderDate { get; set; }
        public abstract DateTime DueDate { get; set; }
        public abstract DateTime DeliveryDate { get; set; }
        public abstract bool IsTaxInclusive { get; set; }

        public abstract Address DeliverTo { get; set; }
        public abstract Address InvoiceTo { get; set; }
        public abstract string OrderNo { get; set; }

        public abstract int DeliveryMethodID { get; set; }
        public abstract DeliveryMethod DeliveryMethod { get; set; }

        // Message and term lines
        public abstract string MessageLine1 { get; set; }
        public abstract string MessageLine2 { get; set; }
        public abstract string MessageLine3 { get; set; }

        // Tracking tab
        public abstract int ProjectID { get; set; }
        public abstract Project Project { get; set; }
        public abstract int OrderStatusID { get; set; }
        public abstract OrderStatus OrderStatus { get; set; }
        public abstract int OrderPriorityID { get; set; }
        public abstract Priority OrderPriority { get; set; }

        // specialized doc form tab
        public abstract string ExtOrderNo { get; set; }

        // Exchange rate tab
        public abstract int CurrencyID { get; set; }
        public abstract Currency Currency { get; set; }
        /// <summary>
        /// Currency, its ID and the exchange rate are declared together, each with both a getter
        /// and a setter.
        /// </summary>
        public abstract double ExchangeRate { get; set; }

        // Statistics tab
        public abstract int PrintCount { get; set; }

        // The extra fields
        public abstract OrderDetailCollection Detail { get; }
        /// <summary>
        /// The document-level discount is exposed both as an amount and as a percent.
        /// </summary>
        public abstract double DocDiscount { get; set; }
        public abstract double DocDiscountPercent { get; set; }

        // Readonly Info
        public abstract double TotalExcl { get; }
        /// <summary>
        /// TotalTax and TotalIncl, like TotalExcl, have getters only, so callers cannot set the
        /// totals directly.
        /// </summary>
        public abstract double TotalTax { get; }
        public abstract double TotalIncl { get; }

        // Meta info
        public abstract bool IsProcessing { get; }
    }
}
