namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// One accounting period of the company database: Period is "yyyyMM" of its end date.
/// </summary>
public sealed record BillingPeriod
{
    public string Period { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;
    public DateTime StartDate { get; init; }
    public DateTime EndDate { get; init; }
    public int Year { get; init; }
    public int Month { get; init; }
}
