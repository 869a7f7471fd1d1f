/*
 * Query options for debtor balances, with optional currency, account-range and AfterAccount
 * filters that stay null when unset.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record DebtorBalancesQueryRequest
{
    public string? Currency { get; init; }
    public string? StartAccountNumber { get; init; }
    public string? EndAccountNumber { get; init; }
    /// <summary>
    /// Both flags default to true, so a caller that omits them sends true.
    /// </summary>
    public bool IncludeZeroBalance { get; init; } = true;
    public bool IncludeCredit { get; init; } = true;
    /// <summary>
    /// Unlike DebtorsQueryRequest, PageSize here has no default and may be null.
    /// </summary>
    public int? PageSize { get; init; }
    public string? AfterAccount { get; init; }
}
