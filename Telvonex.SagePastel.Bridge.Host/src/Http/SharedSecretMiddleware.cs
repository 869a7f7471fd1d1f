using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Telvonex.SagePastel.Bridge.Host.Http;

/// <summary>
/// Lets a request through only when its X-Bridge-Secret header equals the configured shared secret. /healthz is
/// exempt (the config tool probes it before it holds the secret). With no secret configured nothing else passes.
/// </summary>
public sealed class SharedSecretMiddleware
{
    public const string HeaderName = "X-Bridge-Secret";

    private readonly byte[] _secret;

    public SharedSecretMiddleware(string secret)
    {
        _secret = Encoding.UTF8.GetBytes(secret ?? string.Empty);
    }

    /// <summary>Whether a request for <paramref name="path"/> carrying <paramref name="presented"/> may proceed.</summary>
    public bool IsAllowed(string path, string? presented)
    {
        if (string.Equals(path.TrimEnd('/'), "/healthz", StringComparison.OrdinalIgnoreCase))
            return true;
        if (_secret.Length == 0 || presented is null)
            return false;

        // Compared in constant time, so the answer's timing tells nothing about how much of the secret matched.
        var given = Encoding.UTF8.GetBytes(presented);
        var diff = given.Length ^ _secret.Length;
        for (var i = 0; i < _secret.Length; i++)
            diff |= _secret[i] ^ (i < given.Length ? given[i] : 0);
        return diff == 0;
    }

    /// <summary>Checks the request; when it fails, writes the 401 problem and returns false.</summary>
    public async Task<bool> InvokeAsync(HttpListenerContext ctx)
    {
        if (IsAllowed(ctx.Request.Url?.AbsolutePath ?? "/", ctx.Request.Headers[HeaderName]))
            return true;

        await ProblemDetailsWriter.WriteAsync(
            ctx.Response,
            StatusCodes.Status401Unauthorized,
            "Sage.Unauthorized",
            "Unauthorized",
            $"The {HeaderName} header is missing or does not match the bridge's shared secret.",
            TraceparentAccessor.CurrentTraceId(),
            ctx.Request.RawUrl).ConfigureAwait(false);
        return false;
    }
}
