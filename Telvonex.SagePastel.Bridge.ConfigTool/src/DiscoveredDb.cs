namespace Telvonex.SagePastel.Bridge.ConfigTool;

/// <summary>
/// One database discovered on a SQL instance. <see cref="IsEvolutionCompany"/> marks a company
/// database; <see cref="HighestVer"/> is only populated for the database the tool actually
/// connects to.
/// </summary>
public sealed class DiscoveredDb
{
    /// <summary>
    /// Defaults to empty rather than null so callers can compare and display the name without a
    /// null check.
    /// </summary>
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Assumed accessible until a probe says otherwise; a denied database stays listed with this
    /// set to false.
    /// </summary>
    public bool Accessible { get; set; } = true;
    public bool IsEvolutionCompany { get; set; }
    public int? HighestVer { get; set; }

    /// <summary>Set when the database is accessible but could not be classified as company or
    /// not — eg the probe itself was denied, which must never be reported as "not Evolution".</summary>
    public string? Note { get; set; }
}
