using System;
using System.Threading;

namespace Telvonex.SagePastel.Bridge.Host.Http;

/// <summary>
/// The W3C trace id of the request being served: taken from its <c>traceparent</c> header, or a fresh one when the
/// caller sent none. <see cref="HttpListenerHost"/> sets it for each request.
/// </summary>
public static class TraceparentAccessor
{
    private static readonly AsyncLocal<string?> Current = new();

    public static string? CurrentTraceId() => Current.Value;

    /// <summary>Sets the current trace id from a traceparent header value ("00-{32 hex}-{16 hex}-{2 hex}").</summary>
    public static string Begin(string? traceparent)
    {
        var parts = (traceparent ?? string.Empty).Trim().Split('-');
        var id = parts.Length == 4 && parts[1].Length == 32 && IsHex(parts[1]) && parts[1] != new string('0', 32)
            ? parts[1].ToLowerInvariant()
            : Guid.NewGuid().ToString("N");
        Current.Value = id;
        return id;
    }

    private static bool IsHex(string s)
    {
        foreach (var c in s)
            if (!Uri.IsHexDigit(c)) return false;
        return true;
    }
}
