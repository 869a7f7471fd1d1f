/*
 * Immutable record types carry debtor details, billing codes and dry-run posting checks across the
 * bridge. Each property is init-only, so values are fixed once the object initializer or
 * deserializer finishes. Required text defaults to an empty string rather than null, and only the
 * optional fields are nullable.
 */
using System;
using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// A debtors ledger master holder as exposed by the bridge.
/// </summary>
public sealed record DebtorEntry
{
    public string AccountNumber { get; init; } = string.Empty;
    public string Name { get; init; } = string.Empty;
    public string Fund { get; init; } = string.Empty;
    public string CurrencyCode { get; init; } = string.Empty;
    public string? TaxNumber { get; init; }
    public string? Registration { get; init; }
    public string? Telephone { get; init; }
    public string? Email { get; init; }
    public bool IsBalanceForward { get; init; }
}

/// <summary>
/// One billing code.
/// </summary>
public sealed record BillingCodeEntry
{
    public string Code { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;
    public string Fund { get; init; } = string.Empty;
    public string DebitAccount { get; init; } = string.Empty;
    public string CreditAccount { get; init; } = string.Empty;
    public string TaxClass { get; init; } = string.Empty;
    public decimal TaxRatePercent { get; init; }
    public int RecentUse { get; init; }
}

/// <summary>Wrapper object for the billing-code response.</summary>
public sealed record BillingCodesResponse
{
    /// <summary>
    /// Starts as an empty list, so a response built without codes can still be enumerated without a
    /// null check.
    /// </summary>
    public List<BillingCodeEntry> Codes { get; init; } = new();
}

/// <summary>Body for a dry-run posting check.</summary>
public sealed record DryRunRequest
{
    public string AccountNumber { get; init; } = string.Empty;
    /// <summary>
    /// An initializer that omits Amount gets 10.00 rather than zero.
    /// </summary>
    public decimal Amount { get; init; } = 10.00m;
    public string Currency { get; init; } = string.Empty;
    /// <summary>
    /// Null leaves the date unset, because no default is supplied.
    /// </summary>
    public DateTimeOffset? TransactionDate { get; init; }
}

/// <summary>One step of a dry run.</summary>
public sealed record DryRunStep
{
    public string Name { get; init; } = string.Empty;
    public bool Ok { get; init; }
    public string Detail { get; init; } = string.Empty;
}

/// <summary>
/// Result of a dry-run posting check.
/// </summary>
public sealed record DryRunResponse
{
    /// <summary>
    /// WouldPost and Posted are separate flags, and nothing in this record ties one to the other.
    /// </summary>
    public bool WouldPost { get; init; }
    public bool Posted { get; init; }
    /// <summary>
    /// Defaults to the shared empty array instead of null.
    /// </summary>
    public DryRunStep[] Steps { get; init; } = System.Array.Empty<DryRunStep>();
    public string? FailureReason { get; init; }
    public string CompanyDatabase { get; init; } = string.Empty;
    public string EvolutionVersion { get; init; } = string.Empty;
}
