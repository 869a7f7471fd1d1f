using Telvonex.SagePastel.Bridge.Host.Hosting;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>
/// One invoice line as the caller sent it, with nothing inferred.
/// </summary>
public sealed record SourceInvoiceLine
{
    public string Description { get; init; } = string.Empty;
    /// <summary>
    /// Taken as sent; tax is not split out of this amount here.
    /// </summary>
    public decimal Amount { get; init; }
    public decimal TaxRate { get; init; }
    /// <summary>
    /// Blank means the fund's <c>FundAccountMap</c> leftover account.
    /// </summary>
    public string GLAccount { get; init; }
    /// <summary>Blank means the stock default, <c>All</c>.</summary>
    public string ServiceCode { get; init; }
    /// <summary>
    /// Optional; a line may carry only an amount.
    /// </summary>
    public decimal? Quantity { get; init; }
    public decimal? UnitPrice { get; init; }
    public string Currency { get; init; } = string.Empty;
}

/// <summary>
/// One persisted invoice line: the source the caller sent, plus the bridge
/// decision that resolved it.
/// </summary>
public sealed record FiscalLine
{
    public string Description { get; init; } = string.Empty;
    public decimal Amount { get; init; }
    /// <summary>
    /// Tax is held apart from Amount on the persisted line, unlike the source line, which carries
    /// only the rate.
    /// </summary>
    public decimal VatAmount { get; init; }
    public decimal TaxRate { get; init; }
    /// <summary>Empty means the fund's leftover account.</summary>
    public string GLAccount { get; init; }
    /// <summary>Empty means the stock default, <c>All</c>.</summary>
    public string ServiceCode { get; init; }
    public decimal? Quantity { get; init; }
    public decimal? UnitPrice { get; init; }
    /// <summary>Null for a self-allocatable block.</summary>
    public string? AllocationTarget { get; init; }
    /// <summary>
    /// Kept per line alongside the target so allocation can be matched by currency.
    /// </summary>
    public string Currency { get; init; } = string.Empty;
}
