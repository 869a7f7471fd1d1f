/*
 * Declares, as abstract properties only, the header an inventory document must expose: its type,
 * state, version and flags, a link to an original document, the account, dates, addresses,
 * delivery, project, order status and priority, currency and exchange rate, the detail lines,
 * discounts and computed totals. It holds no state and no logic of its own. Each derived document
 * supplies the storage and the rules behind every member.
 */
using System;
using System.Data.SqlTypes;

using SyreTra.Internal;
using SyreTra.Internal.Database;

namespace SyreTra
{
	/// <summary>
	/// Store Header business logic.
	/// </summary>
	internal abstract class InventoryDocumentBase : BranchedRecordBase
	{
        #region Methods

        #region Virtuals

        #region Version 12 NEW - [NotImplemented] Stubs

        /// <summary>
        /// Specifies the type of base document.
        /// </summary>
        public abstract DocumentType Type { get; }

        /// <summary>
        /// Specifies the state of the document.
        /// </summary>
        public abstract DocumentState State { get; }

        /// <summary>
        /// Specifies the version of the document.
        /// </summary>
        /// <remarks>
        /// Valid document versions are
        /// <list type="bullet">
        /// <item>original</item>
        /// <item>void document</item>
        /// <item>reverse document</item>
        /// </list>
        /// </remarks>
        public abstract int Version { get; }

        /// <summary>
        /// Specifies additional document properties.
        /// </summary>
        public abstract int Flag { get; }

        /// <summary>
        /// Typed as the base class, so a document may point to an original of any derived document
        /// type.
        /// </summary>
        public abstract InventoryDocumentBase OriginalDocument { get; }

        /// <summary>
        /// Reference and Reference2 are read-only here, unlike the other text members such as
        /// OrderNo and Description.
        /// </summary>
        public abstract string Reference { get; }

        public abstract string Reference2 { get; }

        public abstract DrCrAccount Account { get; set; }

        /// <summary>
        /// Declared next to Account; the same object-and-ID pairing recurs for delivery method,
        /// project, order status, priority and currency.
        /// </summary>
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

        public abstract string MessageLine1 { get; set; }

        public abstract string MessageLine2 { get; set; }

        public abstract string MessageLine3 { get; set; }

        public abstract int ProjectID { get; set; }

        public abstract Project Project { get; set; }

        public abstract int OrderStatusID { get; set; }

        public abstract OrderStatus OrderStatus { get; set; }

        public abstract int OrderPriorityID { get; set; }

        public abstract Priority OrderPriority { get; set; }

        public abstract string ExtOrderNo { get; set; }

        public abstract int CurrencyID { get; set; }

        public abstract Currency Currency { get; set; }

        public abstract double ExchangeRate { get; set; }

        public abstract int PrintCount { get; set; }

        /// <summary>
        /// Get-only, so callers change lines through the returned collection rather than replacing
        /// it.
        /// </summary>
        public abstract OrderDetailCollection Detail { get; }

        public abstract double DocDiscount { get; set; }

        /// <summary>
        /// Discount can be set both as an amount and as a percentage; how one affects the other is
        /// left to each implementation.
        /// </summary>
        public abstract double DocDiscountPercent { get; set; }

        /// <summary>
        /// The three totals are get-only, so implementations derive them instead of accepting them
        /// from callers.
        /// </summary>
        public abstract double TotalExcl { get; }

        public abstract double TotalTax { get; }

        public abstract double TotalIncl { get; }

        public abstract bool IsProcessing { get; }

        #endregion

        #endregion
        #endregion
    }
}
