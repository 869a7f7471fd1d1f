/*
 * Checks a dry-run receipt request for an account number and a positive amount. It then hands the
 * request to the Pastel adapter's DryRunAsync and writes the adapter's result or its first error.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Http;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

/// <summary>
/// Rehearses a receipt through the adapter without posting it.
/// </summary>
public static class DryRunEndpoint
{
    public static async Task RunAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var request = await EndpointHelpers.ReadJsonBodyAsync<DryRunRequest>(ctx.Request).ConfigureAwait(false);
        // The checks run in order, so a missing body or a blank account is reported before the
        // amount is looked at.
        if (request is null || string.IsNullOrWhiteSpace(request.AccountNumber))
        {
            await EndpointHelpers.WriteValidationAsync(ctx,
                "Request body required with a non-empty accountNumber — the rehearsal has "
                + "to resolve a real customer to be worth anything.")
                .ConfigureAwait(false);
            return;
        }

        // Zero is refused as well as negative amounts, while 0.01 passes.
        if (request.Amount <= 0m)
        {
            await EndpointHelpers.WriteValidationAsync(ctx,
                "amount must be greater than zero; the resolver refuses non-positive "
                + "receipts and the rehearsal would only prove that.")
                .ConfigureAwait(false);
            return;
        }

        var pastel = sp.GetRequiredService<IPastelAdapter>();
        // The request goes to the adapter unchanged, and its errors map to status codes through
        // WriteErrorAsync.
        var result = await pastel.DryRunAsync(request, CancellationToken.None).ConfigureAwait(false);
        if (result.IsError)
        {
            await EndpointHelpers.WriteErrorAsync(ctx, result.FirstError).ConfigureAwait(false);
            return;
        }

        await ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, result.Value).ConfigureAwait(false);
    }
}
