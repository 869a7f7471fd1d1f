using System.Text.Json;
using Telvonex.SagePastel.Bridge.Contracts.Models;

namespace Telvonex.SagePastel.Bridge.Host.Fiscal;

/// <summary>
/// Canonical JSON mapping for fiscal snapshots — one options instance for serialize and deserialize
/// so a stored snapshot reads back as the <see cref="FullTransactionResponse"/> it was written from.
/// </summary>
public static class FiscalSnapshotJson
{
    /// <summary>
    /// Web-style property mapping: camelCase on the wire, case-insensitive on read. This is the
    /// stored form — replay reads back exactly the JSON the live call produced.
    /// </summary>
    public static readonly JsonSerializerOptions Options = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true
    };

    /// <summary>The snapshot to keep, as a compact JSON string for the sidecar column.</summary>
    public static string Serialize(FullTransactionResponse snapshot)
        => JsonSerializer.Serialize(snapshot, Options);

    /// <summary>Rehydrate a stored snapshot for a replay.</summary>
    public static FullTransactionResponse? Deserialize(string json)
        => JsonSerializer.Deserialize<FullTransactionResponse>(json, Options);
}
