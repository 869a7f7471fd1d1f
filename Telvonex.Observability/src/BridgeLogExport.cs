using Microsoft.Extensions.Configuration;
using Serilog;

namespace Telvonex.Observability;

/// <summary>
/// The bridge's log export to the observability gateway, configured by the "Observability"
/// section of bridge-config.json. Off when the machine has no client token or export is disabled.
/// </summary>
public static class BridgeLogExport
{
    /// <summary>The bridge's product slug.</summary>
    public const string Product = "sage-pastel-bridge";

    /// <summary>The bridge's service name.</summary>
    public const string ServiceName = "telvonex-sage-pastel-bridge";

    /// <summary>
    /// Adds the gateway sink when export is on. Settings that cannot be used (no or a bad
    /// endpoint) leave the logger as it was and are described in <paramref name="problem"/>, so
    /// the bridge still starts and logs to its file.
    /// </summary>
    public static LoggerConfiguration WriteToGateway(
        LoggerConfiguration logger, IConfiguration raw, out string? problem)
    {
        problem = null;
        try
        {
            return logger.WriteToTelvonexObservability(raw, Product, ServiceName);
        }
        catch (InvalidOperationException ex)
        {
            problem = "Log export to the observability gateway is off: " + ex.Message;
            return logger;
        }
    }

    /// <summary>Whether logs are exported with these settings.</summary>
    public static bool Enabled(IConfiguration raw) =>
        TelvonexSerilogExtensions.LogExportEnabled(raw, Product);
}
