namespace Telvonex.SagePastel.Bridge.ConfigTool;

/// <summary>
/// One effective fund route, as the host will see it, at the configured FundCodeLength.
/// </summary>
public sealed record ConfiguredRoute(
    int Index,            // position of the fund code in the reference
    string Fund,          // the code at that position, e.g. "F01"
    string Provider,      // the Pastel provider
    string? Location,     // null = the route's default database
    string? Currency,     // e.g. "USD"
    string? Code);        // receipt transaction code; null when none
