/*
 * Merges the currency codes found by discovery with those the resolver has mapped, skips blanks,
 * trims the rest and writes them as one sorted JSON array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.SagePastel.Bridge.Host.Currency;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Telvonex.SagePastel.Bridge.Host.Http;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

public static class CurrenciesEndpoint
{
    /// <summary>
    /// Unions the discovered currencies with the mapped ones, sorted and distinct regardless of case.
    /// </summary>
    public static async Task ListAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var resolver = sp.GetRequiredService<ICompanyDatabaseResolver>();
        // Discovery is optional in the container; without it the list holds only the mapped
        // currencies.
        var discovery = sp.GetService<CurrencyDiscovery>();
        // Codes that differ only in case collapse to the first one added, so discovered spellings
        // win: a discovered 'zar' and a mapped 'ZAR' give 'zar'.
        var merged = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
        if (discovery is not null)
            foreach (var c in discovery.DiscoveredCurrencyCodes)
                if (!string.IsNullOrWhiteSpace(c))
                    merged.Add(c.Trim());
        foreach (var c in resolver.MappedCurrencies)
            if (!string.IsNullOrWhiteSpace(c))
                merged.Add(c.Trim());
        await ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, merged.ToArray()).ConfigureAwait(false);
    }
}
