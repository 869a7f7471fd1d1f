/*
 * Validates a debtor balance query from the JSON body and passes it to the Evolution reader. It
 * then writes the page as 200 JSON, or the reader's first error as problem+json.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Http;
using Telvonex.SagePastel.Bridge.Host.Sql;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

/// <summary>
/// Debtor balances, one page per call, optionally limited to an account number range.
/// </summary>
public static class DebtorBalancesEndpoint
{
    public static async Task QueryAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var query = await EndpointHelpers.ReadJsonBodyAsync<DebtorBalancesQueryRequest>(ctx.Request).ConfigureAwait(false);
        // Unlike the debtor list, this call has no default request, so a missing or blank body
        // gets a 400.
        if (query is null)
        {
            await EndpointHelpers.WriteValidationAsync(ctx, "Request body required.").ConfigureAwait(false);
            return;
        }

        // Page sizes from 1 to 5000 pass; 0 and 5001 are rejected.
        if (query.PageSize is <= 0 or > 5000)
        {
            await EndpointHelpers.WriteValidationAsync(ctx, "PageSize must be between 1 and 5000.").ConfigureAwait(false);
            return;
        }

        // Whitespace counts as omitted, so a start of '1000' with an end of '  ' is rejected. Only
        // presence is compared here, and the values go to the reader as given.
        if (string.IsNullOrWhiteSpace(query.StartAccountNumber) != string.IsNullOrWhiteSpace(query.EndAccountNumber))
        {
            await EndpointHelpers.WriteValidationAsync(
                ctx,
                "StartAccountNumber and EndAccountNumber must both be given or both omitted.").ConfigureAwait(false);
            return;
        }

        var reader = sp.GetRequiredService<IEvolutionSqlReader>();
        var result = await reader.GetDebtorBalancesAsync(query, CancellationToken.None).ConfigureAwait(false);
        if (result.IsError)
        {
            await EndpointHelpers.WriteErrorAsync(ctx, result.FirstError).ConfigureAwait(false);
            return;
        }

        await ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, result.Value).ConfigureAwait(false);
    }
}
