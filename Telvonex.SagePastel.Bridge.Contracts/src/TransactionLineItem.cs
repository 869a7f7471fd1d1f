using System.Collections.Generic;

#nullable enable

namespace Telvonex.SagePastel.Bridge.Contracts.Models
{
    /// <summary>
    /// Represents a single line item for a Sage Pastel invoice or transaction.
    /// </summary>
    public sealed record TransactionLineItem
    {
        /// <summary>Identifies the service type of the charge.</summary>
        public string ServiceType { get; init; } = string.Empty;

        /// <summary>Human-readable description of the charge.</summary>
        public string Description { get; init; } = string.Empty;

        /// <summary>Net amount (excl. VAT) for this line item.</summary>
        public decimal Amount { get; init; }

        /// <summary>VAT amount for this line item.</summary>
        public decimal VatAmount { get; init; }

        /// <summary>VAT tax rate applied (e.g. 0.15 for 15%).</summary>
        public decimal TaxRate { get; init; }

        /// <summary>GL/ledger account in Sage Pastel to post against.</summary>
        public string GLAccount { get; init; } = string.Empty;

        /// <summary>Optional Sage Pastel service / cost code.</summary>
        public string? ServiceCode { get; init; }

        /// <summary>Optional allocation target.</summary>
        public string? AllocationTarget { get; init; }

        /// <summary>Currency of this line item (defaults to ZAR if not specified).</summary>
        public string Currency { get; init; } = "ZAR";

        /// <summary>Number of units/quantity, if applicable (null for single-amount items).</summary>
        public decimal? Quantity { get; init; }

        /// <summary>Unit price (net, excl. VAT), if applicable.</summary>
        public decimal? UnitPrice { get; init; }

        /// <summary>Sequence number within the invoice for ordered display and posting.</summary>
        public int? LineNumber { get; init; }

        /// <summary>Arbitrary metadata carried along with the line item.</summary>
        public Dictionary<string, object>? Metadata { get; init; }
    }
}
