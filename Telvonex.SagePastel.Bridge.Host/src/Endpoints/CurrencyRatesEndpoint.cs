/*
 * Fetches exchange rates from the Pastel adapter for the same merged set of currencies that the
 * currency list uses. The set is deduplicated regardless of case but kept in first-seen order
 * rather than sorted. A failure from the adapter becomes a 503 problem response; otherwise the
 * adapter's value is written as 200 JSON.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.SagePastel.Bridge.Host.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Currency;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Telvonex.SagePastel.Bridge.Host.Http;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

public static class CurrencyRatesEndpoint
{
    /// <summary>
    /// Exchange rates for the discovered currencies together with the mapped ones.
    /// </summary>
    public static async Task ListAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var resolver = sp.GetRequiredService<ICompanyDatabaseResolver>();
        var discovery = sp.GetService<CurrencyDiscovery>();
        var pastel = sp.GetRequiredService<IPastelAdapter>();
        var discovered = discovery?.DiscoveredCurrencyCodes ?? Array.Empty<string>();
        var iso = new List<string>();
        foreach (var c in discovered)
            if (!string.IsNullOrWhiteSpace(c))
                iso.Add(c.Trim());
        foreach (var c in resolver.MappedCurrencies)
            if (!string.IsNullOrWhiteSpace(c))
                iso.Add(c.Trim());
        // First-seen order is kept, with discovered codes before mapped ones: discovered
        // ['USD','eur'] and mapped ['EUR','GBP'] give ['USD','eur','GBP'].
        var distinct = new List<string>();
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var x in iso)
            if (seen.Add(x))
                distinct.Add(x);

        var rates = await pastel.GetCurrencyRatesAsync(distinct, CancellationToken.None).ConfigureAwait(false);
        // Every adapter error maps to 503 here, whatever its type. The response carries a fixed
        // type and title, with the first error's description as the detail, instead of going
        // through WriteErrorAsync.
        if (rates.IsError)
        {
            await ProblemDetailsWriter.WriteAsync(
                ctx.Response,
                StatusCodes.Status503ServiceUnavailable,
                "about:blank",
                "Currency rates unavailable",
                rates.FirstError.Description).ConfigureAwait(false);
            return;
        }

        await ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, rates.Value).ConfigureAwait(false);
    }
}
