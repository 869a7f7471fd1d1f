namespace Telvonex.SagePastel.Bridge.Host.Hosting;

/// <summary>One company database a request is served from: its name, its ISO home currency and the read-only connection string.</summary>
public sealed record ResolvedDatabase(string CompanyDatabase, string HomeCurrencyCode, string ReadOnlyConnectionString);
