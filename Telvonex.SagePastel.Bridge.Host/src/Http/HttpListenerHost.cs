using System;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Telvonex.SagePastel.Bridge.Host.Http;

/// <summary>
/// Serves the router over <see cref="HttpListener"/>: each request gets its trace id, passes the shared-secret check,
/// then goes to its handler. No route is 404, a wrong method 405, a malformed JSON body 400, an uncaught throw 500.
/// </summary>
public sealed class HttpListenerHost : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly Router _router;
    private readonly SharedSecretMiddleware _middleware;
    private readonly IServiceProvider _services;
    private readonly ILogger<HttpListenerHost> _logger;
    private Task? _loop;

    public HttpListenerHost(string url, Router router, SharedSecretMiddleware middleware, IServiceProvider services, ILogger<HttpListenerHost> logger)
    {
        _router = router;
        _middleware = middleware;
        _services = services;
        _logger = logger;
        // HttpListener prefixes must end in a slash.
        _listener.Prefixes.Add(url.EndsWith("/", StringComparison.Ordinal) ? url : url + "/");
    }

    public void Start()
    {
        _listener.Start();
        _loop = Task.Run(AcceptLoopAsync);
    }

    private async Task AcceptLoopAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = await _listener.GetContextAsync().ConfigureAwait(false);
            }
            catch (Exception) when (!_listener.IsListening)
            {
                return;
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Accepting a request failed");
                continue;
            }

            _ = Task.Run(() => HandleAsync(ctx));
        }
    }

    /// <summary>Serves one request end to end and closes its response.</summary>
    public async Task HandleAsync(HttpListenerContext ctx)
    {
        TraceparentAccessor.Begin(ctx.Request.Headers["traceparent"]);
        var method = ctx.Request.HttpMethod;
        var path = ctx.Request.Url?.AbsolutePath ?? "/";
        try
        {
            if (!await _middleware.InvokeAsync(ctx).ConfigureAwait(false))
                return;

            var match = _router.Match(method, path);
            switch (match.Outcome)
            {
                case RouteOutcome.NotFound:
                    await ProblemDetailsWriter.WriteAsync(ctx.Response, StatusCodes.Status404NotFound, "Sage.NotFound", "Not found",
                        $"No route serves {path}.", TraceparentAccessor.CurrentTraceId(), ctx.Request.RawUrl).ConfigureAwait(false);
                    return;
                case RouteOutcome.MethodNotAllowed:
                    ctx.Response.AddHeader("Allow", string.Join(", ", match.AllowedMethods));
                    await ProblemDetailsWriter.WriteAsync(ctx.Response, StatusCodes.Status405MethodNotAllowed, "Sage.MethodNotAllowed", "Method not allowed",
                        $"{path} takes {string.Join(", ", match.AllowedMethods)}, not {method}.", TraceparentAccessor.CurrentTraceId(), ctx.Request.RawUrl).ConfigureAwait(false);
                    return;
            }

            await match.Handler!(ctx, _services, match.Values).ConfigureAwait(false);
        }
        catch (JsonException ex)
        {
            await TryWriteAsync(ctx, StatusCodes.Status400BadRequest, "Sage.Validation", "Validation failed", "The request body is not valid JSON: " + ex.Message).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unhandled error serving {Method} {Path}", method, path);
            await TryWriteAsync(ctx, StatusCodes.Status500InternalServerError, "Sage.InternalError", "Internal error", ex.Message).ConfigureAwait(false);
        }
        finally
        {
            try { ctx.Response.Close(); }
            catch (Exception) { /* the client has gone */ }
        }
    }

    private static async Task TryWriteAsync(HttpListenerContext ctx, int status, string type, string title, string detail)
    {
        try
        {
            await ProblemDetailsWriter.WriteAsync(ctx.Response, status, type, title, detail,
                TraceparentAccessor.CurrentTraceId(), ctx.Request.RawUrl).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // The response had already started; closing it is all that is left.
        }
    }

    public void Dispose()
    {
        if (_listener.IsListening)
            _listener.Stop();
        _listener.Close();
        try { _loop?.Wait(TimeSpan.FromSeconds(5)); }
        catch (AggregateException) { }
    }
}
