namespace Telvonex.SagePastel.Bridge.Contracts.Models;

/// <summary>
/// Provenance of a customer/standing snapshot.
/// </summary>
public static class StandingSources
{
    /// <summary>
    /// Only these two sources are defined; values are compiled-in const strings.
    /// </summary>
    public const string Derived = "Derived";
    public const string Ledger = "Ledger";
}
