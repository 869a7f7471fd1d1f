using Microsoft.Extensions.Configuration;

namespace Telvonex.Observability;

/// <summary>
/// Reads the gateway settings from a product's configuration and composes what the OTLP exporters
/// send: the per-signal endpoint, the authentication headers and the resource attributes.
/// </summary>
public static class TelvonexObservabilityResolver
{
    /// <summary>The configuration section that holds the gateway settings.</summary>
    public const string SectionName = "Observability";

    /// <summary>The header that names this machine's client at the gateway.</summary>
    public const string ClientIdHeader = "X-Telvonex-Client-Id";

    /// <summary>
    /// The gateway settings from the "Observability" section, or null when the configuration has
    /// no such section. An explicit <paramref name="serviceName"/> or <paramref name="environment"/>
    /// wins over the section's own; <paramref name="configure"/> runs last.
    /// </summary>
    public static TelvonexObservabilityOptions? Resolve(
        IConfiguration configuration,
        string product,
        string? serviceName,
        string? environment,
        Action<TelvonexObservabilityOptions>? configure)
    {
        var section = configuration.GetSection(SectionName);
        if (!section.Exists()) return null;

        var options = new TelvonexObservabilityOptions { Product = product };
        section.Bind(options);
        options.ServiceName = NullIfBlank(serviceName) ?? NullIfBlank(options.ServiceName) ?? product;
        options.Environment = NullIfBlank(environment) ?? NullIfBlank(options.Environment);
        configure?.Invoke(options);
        return options;
    }

    /// <summary>
    /// The OTLP/HTTP address of one signal ("logs", "traces", "metrics"): {Endpoint}/v1/{signal},
    /// keeping any path the endpoint already has.
    /// </summary>
    public static Uri SignalEndpoint(TelvonexObservabilityOptions options, string signal)
    {
        if (string.IsNullOrWhiteSpace(options.Endpoint))
            throw new InvalidOperationException(
                $"{SectionName}:Endpoint is not set, so there is no gateway to send {signal} to.");
        if (!Uri.TryCreate(options.Endpoint.Trim(), UriKind.Absolute, out var endpoint)
            || (endpoint.Scheme != Uri.UriSchemeHttp && endpoint.Scheme != Uri.UriSchemeHttps))
            throw new InvalidOperationException(
                $"{SectionName}:Endpoint '{options.Endpoint}' is not an http(s) address.");

        var builder = new UriBuilder(endpoint);
        builder.Path = builder.Path.TrimEnd('/') + "/v1/" + signal;
        return builder.Uri;
    }

    /// <summary>The headers each export request carries: the client token, and the client id when set.</summary>
    public static IEnumerable<KeyValuePair<string, string>> Headers(TelvonexObservabilityOptions options)
    {
        var headers = new List<KeyValuePair<string, string>>();
        if (!string.IsNullOrWhiteSpace(options.ClientToken))
            headers.Add(new("Authorization", "Bearer " + options.ClientToken.Trim()));
        if (!string.IsNullOrWhiteSpace(options.ClientId))
            headers.Add(new(ClientIdHeader, options.ClientId.Trim()));
        return headers;
    }

    /// <summary>The resource attributes that describe this process to the gateway.</summary>
    public static IDictionary<string, object> ResourceAttributes(TelvonexObservabilityOptions options)
    {
        var attributes = new Dictionary<string, object>
        {
            ["service.name"] = NullIfBlank(options.ServiceName) ?? options.Product,
            ["telvonex.product"] = options.Product,
            ["host.name"] = System.Environment.MachineName,
        };
        if (!string.IsNullOrWhiteSpace(options.Environment))
            attributes["deployment.environment"] = options.Environment!;
        if (!string.IsNullOrWhiteSpace(options.ClientId))
            attributes["telvonex.client_id"] = options.ClientId.Trim();
        return attributes;
    }

    private static string? NullIfBlank(string? value) => string.IsNullOrWhiteSpace(value) ? null : value;
}
