namespace Telvonex.SagePastel.Bridge.ConfigTool;

using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One receipt code's takings in a window, split by currency — what the
/// receipt-route advisor uses when it suggests which currency a code carries.
/// </summary>
public sealed record CodeUsage(string Code, IReadOnlyDictionary<string, int> ByCurrency)
{
    /// <summary>Takings in the window, across all currencies.</summary>
    public int Total => ByCurrency.Values.Sum();
}

/// <summary>
/// One thing the route advisor found about the routes.
/// </summary>
public sealed record RouteFinding(RouteSeverity Severity, string Code, string Message);
