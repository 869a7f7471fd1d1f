using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Telvonex.SagePastel.Bridge.Host.Http;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

/// <summary><c>GET /openapi/v1.json</c>: the OpenAPI document of every route, embedded from Endpoints/openapi.v1.json.</summary>
public static class OpenApiEndpoint
{
    public const string ResourceName = "Telvonex.SagePastel.Bridge.Host.openapi.v1.json";

    private static readonly Lazy<byte[]> Document = new(() =>
    {
        using var stream = typeof(OpenApiEndpoint).Assembly.GetManifestResourceStream(ResourceName)
                           ?? throw new InvalidOperationException($"Embedded resource '{ResourceName}' is missing.");
        using var copy = new MemoryStream();
        stream.CopyTo(copy);
        return copy.ToArray();
    });

    public static async Task HandleAsync(HttpListenerContext ctx, IServiceProvider sp, RouteValues _)
    {
        var bytes = Document.Value;
        ctx.Response.StatusCode = StatusCodes.Status200OK;
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.ContentLength64 = bytes.Length;
        await ctx.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
    }
}
