/*
 * Wraps a list of debtor entries with an optional NextAfterAccount value and an AsAt timestamp.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record DebtorsResponse
{
    public List<DebtorEntry> Debtors { get; init; } = new();
    public string? NextAfterAccount { get; init; }
    public DateTimeOffset AsAt { get; init; }
}
