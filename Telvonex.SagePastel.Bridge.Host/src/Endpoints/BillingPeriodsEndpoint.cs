using System;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.SagePastel.Bridge.Host.Http;
using Telvonex.SagePastel.Bridge.Host.Sql;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

/// <summary>
/// Billing-period range endpoints.
/// </summary>
public static class BillingPeriodsEndpoint
{
    /// <summary>
    /// <c>GET /billing-periods?currency=R</c> — every period, ascending. <c>currency</c> is
    /// optional and only meaningful in <c>DatabasePerCurrency</c>; an unmapped one is an error.
    /// </summary>
    public static async Task ListAsync(
        System.Net.HttpListenerContext ctx, IServiceProvider sp, RouteValues __)
    {
        // A missing parameter comes through as null, which the resolver treats as the default
        // database.
        var currency = ctx.Request.QueryString["currency"];

        // CancellationToken.None is passed, so the query runs to completion even when the client
        // disconnects.
        var periods = await sp.GetRequiredService<IEvolutionSqlReader>()
            .GetBillingPeriodsAsync(currency, CancellationToken.None)
            .ConfigureAwait(false);

        // Errors take the shared error writer, so an unmapped currency gets the same response
        // shape as on every other endpoint.
        if (periods.IsError)
        {
            await EndpointHelpers.WriteErrorAsync(ctx, periods.FirstError).ConfigureAwait(false);
            return;
        }

        // A successful list is returned as is, so an empty period table gives a 200 with an empty
        // array.
        await ProblemDetailsWriter
            .WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, periods.Value)
            .ConfigureAwait(false);
    }

    /// <summary>
    /// <c>GET /billing-periods/latest</c> — what the back-end requests when it needs "the current
    /// period" without a client↔period map. Error-or-success, same convention as the rest.
    /// </summary>
    public static async Task LatestAsync(
        System.Net.HttpListenerContext ctx, IServiceProvider sp, RouteValues __)
    {
        // Like ListAsync, a blank currency selects the default database.
        var currency = ctx.Request.QueryString["currency"];

        var period = await sp.GetRequiredService<IEvolutionSqlReader>()
            .GetLatestBillingPeriodAsync(currency, CancellationToken.None)
            .ConfigureAwait(false);

        if (period.IsError)
        {
            await EndpointHelpers.WriteErrorAsync(ctx, period.FirstError).ConfigureAwait(false);
            return;
        }

        await ProblemDetailsWriter
            .WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, period.Value)
            .ConfigureAwait(false);
    }
}
