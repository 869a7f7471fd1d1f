/*
 * Immutable health report combining SQL reachability, SDK licence validity, the last SDK call time
 * and currency settings.
 */
namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record HealthResponse
{
    /// <summary>
    /// Defaults to "ok" when the object initializer does not set it.
    /// </summary>
    public string             Status                 { get; init; } = "ok";
    public bool               SqlReachable           { get; init; }
    public bool               SdkLicenceValid        { get; init; }
    /// <summary>
    /// Null when no call time is supplied.
    /// </summary>
    public DateTimeOffset?    LastSuccessfulSdkCallUtc { get; init; }
    public string             CurrencyMode           { get; init; } = string.Empty;
    public string             HomeCurrency           { get; init; } = string.Empty;
    /// <summary>
    /// The empty-array default keeps this non-null unless it is set to null explicitly.
    /// </summary>
    public string[]           Currencies             { get; init; } = Array.Empty<string>();
}
