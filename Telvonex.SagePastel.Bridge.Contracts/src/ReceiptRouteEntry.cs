/*
 * Immutable records for receipt routes: each entry ties a fund, provider, location and currency to
 * a transaction code and description, and the response carries the list.
 */
using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Contracts.Models;

public sealed record ReceiptRouteEntry
{
    public string Fund { get; init; } = string.Empty;
    public string Provider { get; init; } = string.Empty;
    public string Location { get; init; } = string.Empty;
    public string Currency { get; init; } = string.Empty;
    public string TransactionCode { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;
}

public sealed record ReceiptRoutesResponse
{
    /// <summary>
    /// Starts as an empty list when not set.
    /// </summary>
    public List<ReceiptRouteEntry> Routes { get; init; } = new();
}
