using System;
using System.Collections.Generic;


namespace Telvonex.SagePastel.Bridge.Contracts.Models
{
    /// <summary>
    /// Profile-agnostic "post this payment to the ERP" request.
    ///
    /// This contract carries zero knowledge of which Sage ERP the bridge is
    /// talking to. Fields that only apply to one ERP profile belong in
    /// <see cref="AdditionalErpData"/> or in the line items' profile
    /// metadata, and the active profile projects them into its native shape.
    ///
    /// Two shapes are accepted:
    ///
    /// * <b>Unified debtors</b> — <see cref="AccountNumber"/> is a debtor and
    ///   the target batch is an AR receipt batch.
    /// * <b>Non-debtors</b> — <see cref="AccountNumber"/> is a GL account,
    ///   and <see cref="OperatorCode"/>, <see cref="MachineNumber"/>,
    ///   <see cref="IncomeCode"/>, and optionally
    ///   <see cref="DebitTransactionCode"/> narrow the shape further.
    /// </summary>
    public sealed record CreateTransactionRequest
    {
        /// <summary>
        /// Unique identifier of the payment on the UniPay platform.
        /// </summary>
        public string UnipayPaymentId { get; init; } = string.Empty;

        /// <summary>
        /// Transaction ID associated with the payment in the source system.
        /// </summary>
        public string TransactionId { get; init; } = string.Empty;

        /// <summary>
        /// On a unified (AR) request this is a Sage debtor account number;
        /// on a non-debtor request it is a GL account number.
        /// </summary>
        public string AccountNumber { get; init; } = string.Empty;

        /// <summary>
        /// Amount of the payment as a decimal, in the payment Currency. Nothing here enforces a
        /// sign or a positive value, so a zero or negative amount passes through unchanged.
        /// </summary>
        public decimal Amount { get; init; }

        /// <summary>
        /// Payment currency in <b>ISO 4217</b> format (e.g. <c>"USD"</c>,
        /// <c>"ZWL"</c>) as represented on the UniPay platform. Distinct from
        /// <see cref="CustomerCurrency"/>.
        /// </summary>
        public string Currency { get; init; } = "USD";

        /// <summary>
        /// Customer-side currency in <b>ISO 4217</b> format (e.g.
        /// <c>"USD"</c>, <c>"ZWL"</c>). Optional.
        /// </summary>
        public string? CustomerCurrency { get; init; }

        /// <summary>
        /// Exchange rate between the payment <see cref="Currency"/> and
        /// the <see cref="CustomerCurrency"/>, if available. The value may be
        /// <c>null</c> if unknown at the time of payment creation.
        /// </summary>
        public decimal? ExchangeRate { get; init; }

        /// <summary>
        /// Carries its offset, so the same instant keeps the caller's local date; a date-only view
        /// taken from another zone can land on the previous or next day.
        /// </summary>
        public DateTimeOffset TransactionDate { get; init; }

        /// <summary>
        /// Sage's <c>CustomerReference</c> field — a caller-supplied display
        /// reference.
        /// </summary>
        public string CustomerReference { get; init; } = string.Empty;

        /// <summary>
        /// Free text with an empty-string default; an omitted value arrives as empty rather than
        /// null.
        /// </summary>
        public string Description { get; init; } = string.Empty;
        /// <summary>
        /// Empty by default and not tied to Kind; the two are separate fields and neither is
        /// derived from the other.
        /// </summary>
        public string TransactionType { get; init; } = string.Empty;
        /// <summary>
        /// Initialised to an empty list, so a request with no line items enumerates as empty
        /// instead of throwing.
        /// </summary>
        public List<LineItem> LineItems { get; init; } = new();
        /// <summary>
        /// Values are typed object, so after JSON binding they may arrive as JSON elements rather
        /// than CLR primitives and need converting before use.
        /// </summary>
        public Dictionary<string, object> AdditionalErpData { get; init; } = new();

        /// <summary>
        /// Payment method of this transaction.
        /// </summary>
        public string? PaymentMethod { get; init; }

        /// <summary>
        /// Sage operator code of the cashier.
        /// </summary>
        public string? OperatorCode { get; init; }

        /// <summary>
        /// Sage batch-level <c>MACHINENUMBER</c>.
        /// </summary>
        public string? MachineNumber { get; init; }

        /// <summary>
        /// GL account posted as the "other income" side of the entry.
        /// </summary>
        public string? IncomeCode { get; init; }

        /// <summary>
        /// Gateway / acquirer / MNO reference for the transaction. Optional.
        /// </summary>
        public string? ExternalReference { get; init; }

        /// <summary>
        /// Retrieval Reference Number. Optional.
        /// </summary>
        public string? RRN { get; init; }

        /// <summary>
        /// Network / provider name (e.g. <c>VISA</c>, <c>AMEX</c>,
        /// <c>ECOCASH</c>). Optional.
        /// </summary>
        public string? Provider { get; init; }

        /// <summary>
        /// Physical account or wallet attribution. Optional.
        /// </summary>
        public string? Location { get; init; }

        /// <summary>
        /// Person the transaction should be reported as fiscalised by.
        /// Optional.
        /// </summary>
        public string? FiscalisedBy { get; init; }

        /// <summary>
        /// Fiscal / VAT classification reference. Optional.
        /// </summary>
        public string? FiscalReference { get; init; }

        /// <summary>
        /// <c>Receipt</c> (the default) writes a normal Sage AR receipt;
        /// <c>Journal</c> writes an AR journal entry.
        /// </summary>
        public string Kind { get; init; } = "Receipt";

        /// <summary>
        /// Optional Sage debit transaction code for journal requests.
        /// </summary>
        public string? DebitTransactionCode { get; init; }

        /// <summary>
        /// Optional payment-allocation targets. Empty for plain receipts; one
        /// or more entries for payment-plan instalments.
        ///
        /// Each entry names a target invoice's transaction ID and the amount
        /// to settle against that invoice.
        /// </summary>
        public List<ReceiptAllocationTarget> Allocations { get; init; } = new();
    }

    /// <summary>
    /// One allocation target inside a payment-plan instalment.
    /// </summary>
    public sealed record ReceiptAllocationTarget
    {
        /// <summary>
        /// The target invoice's transaction ID.
        /// </summary>
        public string TransactionId { get; init; } = string.Empty;

        /// <summary>
        /// Amount to settle against this invoice. Nothing here checks that the targets sum to the
        /// parent Amount, so a total above or below it passes through unchanged.
        /// </summary>
        public decimal Amount { get; init; }
    }

    /// <summary>
    /// Result of one posting attempt; ErrorMessage and the ERP identifiers are all nullable, so a
    /// failure can leave the identifiers null.
    /// </summary>
    public sealed record CreateTransactionResponse
    {
        /// <summary>
        /// Success and IsPosted are separate flags, so a request can succeed while the entry is
        /// still unposted.
        /// </summary>
        public bool Success { get; init; }
        public string? ErpTransactionId { get; init; }
        public string? ErpReference { get; init; }
        public bool IsPosted { get; init; }
        public string? ErrorMessage { get; init; }
        /// <summary>
        /// Time the bridge handled the request, not the TransactionDate of the payment.
        /// </summary>
        public DateTimeOffset ProcessedAt { get; init; }
    }
}
