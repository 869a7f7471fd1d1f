/*
 * Debtor listing query in which PageSize defaults to 500, while currency and AfterAccount default
 * to null.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record DebtorsQueryRequest
{
    public string? Currency { get; init; }
    public string? AfterAccount { get; init; }
    public int PageSize { get; init; } = 500;
}
