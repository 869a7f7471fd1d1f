using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Http;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

/// <summary>Settlement journals: post one, and re-find a posted leg after a timeout.</summary>
public static class SettlementsEndpoint
{
    public static async Task PostAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var request = await EndpointHelpers.ReadJsonBodyAsync<SettlementJournalRequest>(ctx.Request).ConfigureAwait(false);
        if (request is null || request.Legs is null || request.Legs.Length == 0)
        {
            await EndpointHelpers.WriteValidationAsync(ctx, "Request body required with at least one leg.").ConfigureAwait(false);
            return;
        }

        var adapter = sp.GetRequiredService<IPastelAdapter>();
        var result = await adapter.PostSettlementJournalAsync(request, CancellationToken.None).ConfigureAwait(false);
        await EndpointHelpers.WriteResultAsync(ctx, result).ConfigureAwait(false);
    }

    /// <summary><c>GET /settlements/legs/{reference}?currency=USD</c> — the leg posted under that reference, or 404.</summary>
    public static async Task FindLegAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues values)
    {
        var adapter = sp.GetRequiredService<IPastelAdapter>();
        var result = await adapter.FindSettlementLegAsync(values.Get("reference"), ctx.Request.QueryString["currency"] ?? string.Empty, CancellationToken.None)
            .ConfigureAwait(false);
        await EndpointHelpers.WriteResultAsync(ctx, result).ConfigureAwait(false);
    }
}
