using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvonex.SagePastel.Bridge.Host.Hosting;

/// <summary>A currency with no company database mapped to it in the DatabasePerCurrency shape.</summary>
public sealed class CurrencyNotMappedException : Exception
{
    public CurrencyNotMappedException(string currency, IEnumerable<string> mapped)
        : this(currency, mapped.ToList())
    {
    }

    private CurrencyNotMappedException(string currency, IReadOnlyList<string> mapped)
        : base($"Currency '{currency}' has no company database under Pastel.Databases (mapped: {(mapped.Count == 0 ? "none" : string.Join(", ", mapped))}).")
    {
        Currency = currency;
        MappedCurrencies = mapped;
    }

    public string Currency { get; }

    public IReadOnlyList<string> MappedCurrencies { get; }
}
