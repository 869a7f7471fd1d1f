namespace Telvonex.Observability;

/// <summary>
/// Export settings for the Telvonex observability gateway, bound from a product's configuration
/// section "Observability" (see <see cref="TelvonexObservabilityResolver"/>).
/// </summary>
public sealed class TelvonexObservabilityOptions
{
    /// <summary>Export on or off. Default on; it still runs only with a client token.</summary>
    public bool Enabled { get; set; } = true;

    /// <summary>The gateway's OTLP/HTTP base address; each signal goes to {Endpoint}/v1/{signal}.</summary>
    public string Endpoint { get; set; } = string.Empty;

    /// <summary>This machine's client id at the gateway.</summary>
    public string ClientId { get; set; } = string.Empty;

    /// <summary>This machine's token at the gateway. Without it nothing is exported.</summary>
    public string ClientToken { get; set; } = string.Empty;

    /// <summary>Whether log records are exported (when exporting at all).</summary>
    public bool LogsEnabled { get; set; } = true;

    /// <summary>The product slug, e.g. "sage-pastel-bridge".</summary>
    public string Product { get; set; } = string.Empty;

    /// <summary>The service name reported to the gateway; the product slug when not set.</summary>
    public string? ServiceName { get; set; }

    /// <summary>The deployment environment reported to the gateway, when known.</summary>
    public string? Environment { get; set; }

    /// <summary>Whether anything is exported: enabled, and the machine has a client token.</summary>
    public bool Exporting => Enabled && !string.IsNullOrWhiteSpace(ClientToken);
}
