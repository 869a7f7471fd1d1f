using System;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Http;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

/// <summary>The bridge's version, the Evolution version the adapter reports, and the adapter's own version.</summary>
public static class VersionEndpoint
{
    public static async Task HandleAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var adapter = sp.GetRequiredService<IPastelAdapter>();
        var bridge = (Assembly.GetEntryAssembly() ?? typeof(VersionEndpoint).Assembly).GetName().Version?.ToString() ?? string.Empty;
        var response = new VersionResponse
        {
            BridgeVersion = bridge,
            EvolutionVersion = await adapter.GetEvolutionVersionAsync(CancellationToken.None).ConfigureAwait(false) ?? string.Empty,
            Adapter = adapter.AdapterVersion,
        };
        await ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, response).ConfigureAwait(false);
    }
}
