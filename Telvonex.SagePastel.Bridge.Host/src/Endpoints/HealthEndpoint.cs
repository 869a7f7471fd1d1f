using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Currency;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Telvonex.SagePastel.Bridge.Host.Http;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

/// <summary>
/// <c>GET /healthz</c> (no shared secret): whether the company database answers a read, whether the SDK session is
/// licensed and healthy, and the currency deployment. Always 200; callers read the flags.
/// </summary>
public static class HealthEndpoint
{
    private static DateTimeOffset? _lastSuccessfulSdkCallUtc;

    public static async Task HandleAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var config = sp.GetRequiredService<BridgeConfig>();
        var resolver = sp.GetRequiredService<ICompanyDatabaseResolver>();
        var adapter = sp.GetRequiredService<IPastelAdapter>();
        var discovery = sp.GetService<CurrencyDiscovery>();

        var db = resolver.Default;
        var sqlReachable = await Task.Run(() => StartupPreflight.CheckSqlAccess(db.ReadOnlyConnectionString, db.CompanyDatabase) is null)
            .ConfigureAwait(false);

        var healthy = await adapter.IsHealthyAsync(CancellationToken.None).ConfigureAwait(false);
        var sdkOk = !healthy.IsError && healthy.Value;
        // The probe is itself an SDK call, so a healthy answer is the latest successful one.
        if (sdkOk) _lastSuccessfulSdkCallUtc = DateTimeOffset.UtcNow;

        var currencies = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var c in (discovery?.DiscoveredCurrencyCodes ?? Array.Empty<string>()).Concat(resolver.MappedCurrencies))
            if (!string.IsNullOrWhiteSpace(c)) currencies.Add(c.Trim());

        var response = new HealthResponse
        {
            SqlReachable = sqlReachable,
            SdkLicenceValid = sdkOk,
            LastSuccessfulSdkCallUtc = _lastSuccessfulSdkCallUtc,
            CurrencyMode = config.Pastel.CurrencyMode.ToString(),
            HomeCurrency = db.HomeCurrencyCode ?? string.Empty,
            Currencies = currencies.ToArray(),
        };
        await ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, response).ConfigureAwait(false);
    }
}
