using System;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>One open customer transaction and how much of it is still unsettled.</summary>
public sealed record OpenItem
{
    public long TransactionId { get; init; }
    public DateTimeOffset Date { get; init; }
    public string Reference { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;

    /// <summary>Unsettled balance in the company HOME currency.</summary>
    public decimal Outstanding { get; init; }

    // Native amounts: the document's exchange rate and its remaining balance in its own currency.
    /// <summary>The document's denominating currency when it differs from home; null for a home-currency document.</summary>
    public string? Currency { get; init; }

    /// <summary>Home per one document unit; null when home/unreadable.</summary>
    public decimal? ExchangeRate { get; init; }

    /// <summary>Unsettled balance in the DOCUMENT currency; null when home/unreadable.</summary>
    public decimal? ForeignOutstanding { get; init; }

    /// <summary>The document's unsettled balance in its own currency.</summary>
    public decimal OutstandingInDocumentCurrency =>
        ForeignOutstanding
        ?? (ExchangeRate is > 0 ? Outstanding / ExchangeRate.Value : Outstanding);
}

/// <summary>
/// One planned share of a receipt against a single document. Amount and OutstandingBefore are both
/// home currency, so they compare directly without a rate.
/// </summary>
public sealed record PlannedAllocation
{
    public long TransactionId { get; init; }
    public string Reference { get; init; } = string.Empty;

    /// <summary>What the receipt contributes toward THIS document, in HOME currency.</summary>
    public decimal Amount { get; init; }

    /// <summary>This document's unsettled balance in HOME currency, as read immediately before the plan was computed.</summary>
    public decimal OutstandingBefore { get; init; }

    // The document's own denominating currency and rate; null when the document is in the home currency
    // or its foreign columns were unreadable.
    public string? Currency { get; init; }
    /// <summary>
    /// Home per one document unit, the same direction as OpenItem.ExchangeRate. Dividing a home
    /// amount by it gives document units, e.g. 1840.00 / 18.40 = 100.00.
    /// </summary>
    public decimal? ExchangeRate { get; init; }
}
