using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Telvonex.SagePastel.Bridge.Host.Http;

/// <summary>
/// Maps a method and a path template ("/transactions/{id}/post") to a handler. The first route registered that
/// matches both wins; a path that some route matches under another method is 405, a path no route matches 404.
/// Literal segments compare case-insensitively; a {param} segment takes any one non-empty segment.
/// </summary>
public sealed class Router
{
    private readonly List<Route> _routes = new();

    public Router Map(string method, string template, Func<HttpListenerContext, IServiceProvider, RouteValues, Task> handler)
    {
        _routes.Add(new Route(method.Trim().ToUpperInvariant(), Split(template), handler));
        return this;
    }

    /// <summary>The handler for a request, or why there is none.</summary>
    public RouteMatch Match(string method, string path)
    {
        var segments = Split(path);
        var allowed = new List<string>();
        foreach (var route in _routes)
        {
            var values = route.TryBind(segments);
            if (values is null) continue;
            if (string.Equals(route.Method, method, StringComparison.OrdinalIgnoreCase))
                return new RouteMatch(RouteOutcome.Found, route.Handler, new RouteValues(values), allowed);
            if (!allowed.Contains(route.Method)) allowed.Add(route.Method);
        }

        return new RouteMatch(allowed.Count > 0 ? RouteOutcome.MethodNotAllowed : RouteOutcome.NotFound, null, RouteValues.Empty, allowed);
    }

    private static string[] Split(string path)
    {
        var queryStart = path.IndexOf('?');
        if (queryStart >= 0) path = path.Substring(0, queryStart);
        return path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
    }

    private sealed class Route
    {
        public Route(string method, string[] template, Func<HttpListenerContext, IServiceProvider, RouteValues, Task> handler)
        {
            Method = method;
            Template = template;
            Handler = handler;
        }

        public string Method { get; }
        public string[] Template { get; }
        public Func<HttpListenerContext, IServiceProvider, RouteValues, Task> Handler { get; }

        public Dictionary<string, string>? TryBind(string[] segments)
        {
            if (segments.Length != Template.Length) return null;
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (var i = 0; i < segments.Length; i++)
            {
                var part = Template[i];
                if (part.Length > 2 && part[0] == '{' && part[part.Length - 1] == '}')
                    values[part.Substring(1, part.Length - 2)] = Uri.UnescapeDataString(segments[i]);
                else if (!string.Equals(part, segments[i], StringComparison.OrdinalIgnoreCase))
                    return null;
            }

            return values;
        }
    }
}

public enum RouteOutcome
{
    Found,
    NotFound,
    MethodNotAllowed,
}

/// <summary>The result of <see cref="Router.Match"/>: the handler and its values, or the methods the path does allow.</summary>
public sealed record RouteMatch(
    RouteOutcome Outcome,
    Func<HttpListenerContext, IServiceProvider, RouteValues, Task>? Handler,
    RouteValues Values,
    IReadOnlyList<string> AllowedMethods);
