using Telvonex.Observability;
using Microsoft.Extensions.Configuration;
using Serilog;
using Serilog.Sinks.OpenTelemetry;

namespace Telvonex.Observability;

/// <summary>
/// Serilog wiring that ships structured log events to the Telvonex collector
/// over OTLP.
/// </summary>
public static class TelvonexSerilogExtensions
{
    /// <summary>
    /// Adds an Telvonex OTLP log sink to the logger configuration.
    /// Uses the service name and product resolved from configuration. No-op when
    /// log export is disabled.
    /// </summary>
    public static LoggerConfiguration WriteToTelvonexObservability(
        this LoggerConfiguration logger,
        IConfiguration configuration,
        string product,
        string? serviceName = null)
    {
        // This is checked first, so a null logger fails before configuration is read.
        if (logger is null) throw new ArgumentNullException(nameof(logger));
        var options = ResolveOptions(configuration, product, serviceName);
        // Returning the same configuration unchanged keeps fluent chaining working when export is
        // off. No sink is added.
        if (!LogExportEnabled(options)) return logger;

        return logger.WriteTo.OpenTelemetry(sink =>
        {
            sink.Endpoint = TelvonexObservabilityResolver.SignalEndpoint(options, "logs").ToString();
            sink.Protocol = OtlpProtocol.HttpProtobuf;
            // The message template text and the active activity (TraceId/SpanId)
            // travel with each record, so logs correlate with traces.
            sink.IncludedData = IncludedData.MessageTemplateTextAttribute
                | IncludedData.SpecRequiredResourceAttributes
                | IncludedData.TraceIdField
                | IncludedData.SpanIdField;
            // The indexer assigns rather than adds, so a repeated key keeps its last value instead
            // of throwing.
            foreach (var header in TelvonexObservabilityResolver.Headers(options))
                sink.Headers[header.Key] = header.Value;
            sink.ResourceAttributes = TelvonexObservabilityResolver.ResourceAttributes(options);
        });
    }

    /// <summary>
    /// Whether Telvonex log export would run for this configuration.
    /// </summary>
    public static bool LogExportEnabled(IConfiguration configuration, string product) =>
        LogExportEnabled(ResolveOptions(configuration, product, null));

    /// <summary>
    /// A null result from resolution counts as disabled. Both Exporting and LogsEnabled must be
    /// true.
    /// </summary>
    private static bool LogExportEnabled(TelvonexObservabilityOptions? options) =>
        options is not null && options.Exporting && options.LogsEnabled;

    private static TelvonexObservabilityOptions ResolveOptions(
        IConfiguration configuration, string product, string? serviceName)
    {
        if (configuration is null) throw new ArgumentNullException(nameof(configuration));
        // Whitespace-only slugs are rejected as well as null or empty ones.
        if (string.IsNullOrWhiteSpace(product))
            throw new ArgumentException("A product slug is required.", nameof(product));
        // The first key found wins: "environment", then DOTNET_ENVIRONMENT, then
        // ASPNETCORE_ENVIRONMENT. If none is set, null is passed on.
        var environment = configuration["environment"]
            ?? configuration["DOTNET_ENVIRONMENT"] ?? configuration["ASPNETCORE_ENVIRONMENT"];
        // The callback sets Product to the caller's slug, so the argument decides the product
        // whatever configuration says.
        return TelvonexObservabilityResolver.Resolve(
            configuration, product, serviceName, environment, options => options.Product = product);
    }
}
