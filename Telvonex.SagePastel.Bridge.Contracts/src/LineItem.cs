/*
 * Immutable record for one priced line.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record LineItem
{
    public string  Description { get; init; } = string.Empty;
    public decimal Quantity    { get; init; }
    public decimal UnitPrice   { get; init; }
    /// <summary>
    /// Stored as given; nothing here computes it from Quantity times UnitPrice.
    /// </summary>
    public decimal Amount      { get; init; }
}
