using System;
using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.Host.Http;

/// <summary>The {param} segments a route template captured from the request path, URL-decoded.</summary>
public sealed class RouteValues
{
    public static readonly RouteValues Empty = new(new Dictionary<string, string>());

    private readonly IReadOnlyDictionary<string, string> _values;

    public RouteValues(IReadOnlyDictionary<string, string> values)
    {
        _values = values;
    }

    /// <summary>The value captured for <paramref name="name"/>; a name the template does not hold throws.</summary>
    public string Get(string name) =>
        _values.TryGetValue(name, out var value)
            ? value
            : throw new KeyNotFoundException($"The route has no '{name}' segment.");
}
