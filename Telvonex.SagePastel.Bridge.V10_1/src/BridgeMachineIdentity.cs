using Microsoft.Extensions.Configuration;
using Telvonex.Observability;
using Telvonex.SagePastel.Bridge.Host.Hosting;

namespace Telvonex.SagePastel.Bridge.V10_1;

/// <summary>
/// This machine's identity at the observability gateway, as the bridge offers it: the client id
/// from the "Observability" section of bridge-config.json, the one the log export sends.
/// </summary>
internal sealed class BridgeMachineIdentity
{
    private BridgeMachineIdentity(string clientId, string source)
    {
        ClientId = clientId;
        Source = source;
    }

    /// <summary>The machine's client id at the gateway.</summary>
    public string ClientId { get; }

    /// <summary>Where the client id was read.</summary>
    public string Source { get; }

    /// <summary>The identity, or null when bridge-config.json names no client id.</summary>
    public static BridgeMachineIdentity? Offer(BridgeConfig cfg, IConfiguration raw)
    {
        var clientId = raw[TelvonexObservabilityResolver.SectionName + ":ClientId"];
        return string.IsNullOrWhiteSpace(clientId)
            ? null
            : new BridgeMachineIdentity(clientId.Trim(), "bridge-config.json");
    }
}
