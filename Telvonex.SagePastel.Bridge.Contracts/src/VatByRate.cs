namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// Record equality compares Rate, BaseAmount and VatAmount together, so same-rate entries with
/// different amounts differ.
/// </summary>
public sealed record VatByRate
{
    /// <summary>
    /// VAT percentage rate.
    /// </summary>
    public decimal Rate { get; init; }

    /// <summary>
    /// Taxable base amount for this rate.
    /// </summary>
    public decimal BaseAmount { get; init; }

    /// <summary>
    /// VAT amount for this rate.
    /// </summary>
    public decimal VatAmount { get; init; }
}
