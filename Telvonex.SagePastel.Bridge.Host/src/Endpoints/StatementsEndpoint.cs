using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Http;
using Telvonex.SagePastel.Bridge.Host.Sql;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

/// <summary>Customer statements: one account's month, and the statement headers of many.</summary>
public static class StatementsEndpoint
{
    /// <summary>One account's statement for PeriodYear/PeriodMonth, from a <see cref="StatementsQueryRequest"/> body.</summary>
    public static async Task GenerateAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var query = await EndpointHelpers.ReadJsonBodyAsync<StatementsQueryRequest>(ctx.Request).ConfigureAwait(false);
        if (query is null || string.IsNullOrWhiteSpace(query.AccountNumber) || query.PeriodYear <= 0 || query.PeriodMonth is < 1 or > 12)
        {
            await EndpointHelpers.WriteValidationAsync(ctx,
                "Request body required with accountNumber, periodYear and periodMonth (1–12).").ConfigureAwait(false);
            return;
        }

        var reader = sp.GetRequiredService<IEvolutionSqlReader>();
        var result = await reader.GenerateStatementAsync(query.AccountNumber!.Trim(), query.PeriodYear, query.PeriodMonth, query.Currency, CancellationToken.None)
            .ConfigureAwait(false);
        await EndpointHelpers.WriteResultAsync(ctx, result).ConfigureAwait(false);
    }

    public static async Task QueryAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var query = await EndpointHelpers.ReadJsonBodyAsync<StatementsQueryRequest>(ctx.Request).ConfigureAwait(false)
                ?? new StatementsQueryRequest();
        var reader = sp.GetRequiredService<IEvolutionSqlReader>();
        var result = await reader.GetStatementsAsync(query, CancellationToken.None).ConfigureAwait(false);
        await EndpointHelpers.WriteResultAsync(ctx, result).ConfigureAwait(false);
    }
}
