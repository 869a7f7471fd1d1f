using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Microsoft.Data.SqlClient;

namespace Telvonex.SagePastel.Bridge.Host.Currency;

/// <summary>
/// Reads the live currency configuration from Evolution's own tables and what the books actually carry, so a
/// deployment can prove its currency wiring instead of trusting a hard-coded symbol.
/// </summary>
public interface ICurrencyProbe
{
    /// <summary>
    /// The database's home currency symbol. Returns null when none is recorded.
    /// </summary>
    Task<string?> ReadHomeCurrencySymbolAsync(ResolvedDatabase db, CancellationToken ct);

    /// <summary>
    /// The dictionary is keyed by an int per currency, as read from Evolution's currency table.
    /// </summary>
    Task<IReadOnlyDictionary<int, DiscoveredCurrency>> ReadCurrencyTableAsync(ResolvedDatabase db, CancellationToken ct);

    Task<CurrencyUsage?> ReadCurrencyUsageAsync(ResolvedDatabase db, CancellationToken ct);
}
