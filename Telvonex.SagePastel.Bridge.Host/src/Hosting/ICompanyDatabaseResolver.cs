using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Host.Hosting;

/// <summary>
/// Resolves which Evolution database a posting operates on.
/// </summary>
public interface ICompanyDatabaseResolver
{
    bool IsMultiDatabase { get; }

    ResolvedDatabase Default { get; }

    /// <summary>
    /// The currency is nullable, so callers may ask with no currency.
    /// </summary>
    ResolvedDatabase Resolve(string? currency);

    IReadOnlyCollection<string> MappedCurrencies { get; }

    int CommandTimeoutSeconds { get; }

    /// <summary>Maps a currency symbol to its ISO code.</summary>
    string ResolveCurrencyCode(string? symbol);
}
