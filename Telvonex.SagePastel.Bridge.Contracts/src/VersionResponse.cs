namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// Version metadata: bridge version, accounting SDK version
/// and the active adapter name.
/// </summary>
public sealed record VersionResponse
{
    /// <summary>
    /// Version of the Bridge assembly.
    /// </summary>
    public string BridgeVersion { get; init; } = string.Empty;

    /// <summary>
    /// Version of the accounting SDK in use.
    /// </summary>
    public string EvolutionVersion { get; init; } = string.Empty;

    /// <summary>
    /// Active adapter name.
    /// </summary>
    public string Adapter { get; init; } = string.Empty;
}
