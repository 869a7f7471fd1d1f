/*
 * Carries debtor balance entries for one currency code with an AsAt timestamp, plus an optional
 * NextAfterAccount value matching the query's AfterAccount field.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record DebtorBalanceEntry
{
    public string AccountNumber { get; init; } = string.Empty;
    public string CustomerName { get; init; } = string.Empty;
    public decimal Balance { get; init; }
}

public sealed record DebtorBalancesResponse
{
    public string CurrencyCode { get; init; } = string.Empty;
    /// <summary>
    /// AsAt has no initializer, so it holds default(DateTimeOffset) unless set.
    /// </summary>
    public DateTimeOffset AsAt { get; init; }
    public List<DebtorBalanceEntry> Balances { get; init; } = new();
    public string? NextAfterAccount { get; init; }
}
