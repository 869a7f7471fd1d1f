using System;
using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>
/// Everything the allocation engine needs about one customer, read out of
/// Sage Pastel: the customer's identity and its ledger transactions.
/// </summary>
public sealed record AccountLedger
{
    /// <summary>The customer account number the ledger belongs to.</summary>
    public string AccountNumber { get; init; } = string.Empty;

    /// <summary>The customer's name, for the operator.</summary>
    public string CustomerName { get; init; } = string.Empty;

    /// <summary>The customer's currency code.</summary>
    public string CurrencyCode { get; init; } = string.Empty;

    /// <summary>
    /// <see langword="true"/> when the account's ledger history carries a
    /// balance-forward migration baseline.
    /// </summary>
    public bool IsBalanceForward { get; init; }

    /// <summary>Every ledger transaction for the customer — invoices, credit
    /// notes and payments — in any order.</summary>
    public IReadOnlyList<LedgerEntry> Entries { get; init; } = Array.Empty<LedgerEntry>();
}
