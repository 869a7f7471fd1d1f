using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Telvonex.SagePastel.Bridge.Contracts.Models;

namespace Telvonex.SagePastel.Bridge.Host.Http;

/// <summary>Writes response bodies: camelCase JSON, and errors as RFC 7807 application/problem+json.</summary>
public static class ProblemDetailsWriter
{
    public static readonly JsonSerializerOptions JsonOptions = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        DictionaryKeyPolicy = null,
        Converters = { new JsonStringEnumConverter() },
    };

    public static Task WriteJsonAsync<T>(HttpListenerResponse response, int status, T body) =>
        WriteBytesAsync(response, status, "application/json; charset=utf-8", JsonSerializer.SerializeToUtf8Bytes(body, JsonOptions));

    public static Task WriteAsync(
        HttpListenerResponse response, int status, string type, string title, string? detail,
        string? traceId = null, string? instance = null)
    {
        var problem = new ProblemDetails
        {
            Type = type,
            Title = title,
            Status = status,
            Detail = detail,
            TraceId = traceId ?? TraceparentAccessor.CurrentTraceId(),
            Instance = instance,
        };
        return WriteBytesAsync(response, status, "application/problem+json; charset=utf-8", JsonSerializer.SerializeToUtf8Bytes(problem, JsonOptions));
    }

    private static async Task WriteBytesAsync(HttpListenerResponse response, int status, string contentType, byte[] bytes)
    {
        response.StatusCode = status;
        response.ContentType = contentType;
        response.ContentEncoding = Encoding.UTF8;
        response.ContentLength64 = bytes.Length;
        await response.OutputStream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
    }
}
