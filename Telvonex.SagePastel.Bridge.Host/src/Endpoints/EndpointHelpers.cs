/*
 * Shared helpers for the endpoint handlers: reading a JSON body into a request type, and writing
 * errors as problem+json with a status taken from the error. Handlers check the request with
 * WriteValidationAsync, call a service, and then write either the value or its first error.
 */
using System.IO;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using ErrorOr;
using Telvonex.SagePastel.Bridge.Host.Http;

namespace Telvonex.SagePastel.Bridge.Host.Endpoints;

internal static class EndpointHelpers
{
    /// <summary>
    /// Property names match regardless of case, so 'pageSize' and 'PageSize' bind the same
    /// property.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new() { PropertyNameCaseInsensitive = true };

    /// <summary>
    /// Returns null for no body or an all-whitespace body, and callers treat that either as a
    /// default request or as a 400. JSON that does not parse makes the deserializer throw out of
    /// this method.
    /// </summary>
    public static async Task<T?> ReadJsonBodyAsync<T>(HttpListenerRequest request) where T : class
    {
        if (!request.HasEntityBody)
            return null;
        using var stream = request.InputStream;
        using var reader = new StreamReader(stream, request.ContentEncoding);
        var json = await reader.ReadToEndAsync().ConfigureAwait(false);
        if (string.IsNullOrWhiteSpace(json))
            return null;
        return JsonSerializer.Deserialize<T>(json, JsonOptions);
    }

    /// <summary>Maps an ErrorOr into an RFC 7807 problem+json response with the right status code.</summary>
    public static Task WriteErrorAsync(HttpListenerContext ctx, Error error)
    {
        // Known error types are matched first, so a NotFound whose code starts with
        // 'Sage.NotSupported' still gives 404. Only other types check that prefix for a 501, and
        // everything left becomes 502.
        var status = error.Type switch
        {
            ErrorType.Validation    => StatusCodes.Status400BadRequest,
            ErrorType.Unauthorized  => StatusCodes.Status401Unauthorized,
            ErrorType.Forbidden     => StatusCodes.Status403Forbidden,
            ErrorType.NotFound      => StatusCodes.Status404NotFound,
            ErrorType.Conflict      => StatusCodes.Status409Conflict,
            _ when error.Code.StartsWith("Sage.NotSupported", System.StringComparison.Ordinal) => StatusCodes.Status501NotImplemented,
            _                       => StatusCodes.Status502BadGateway,
        };
        // The error code becomes the problem type, and its description serves as both title and
        // detail.
        return ProblemDetailsWriter.WriteAsync(
            ctx.Response,
            status,
            error.Code,
            error.Description,
            error.Description,
            TraceparentAccessor.CurrentTraceId(),
            ctx.Request.RawUrl);
    }

    /// <summary>Writes a result: its value as 200 JSON, or its first error as problem+json.</summary>
    public static Task WriteResultAsync<T>(HttpListenerContext ctx, ErrorOr<T> result) =>
        result.IsError
            ? WriteErrorAsync(ctx, result.FirstError)
            : ProblemDetailsWriter.WriteJsonAsync(ctx.Response, StatusCodes.Status200OK, result.Value);

    /// <summary>Writes a Validation error without an ErrorOr (for pre-flight request-body checks).</summary>
    public static Task WriteValidationAsync(HttpListenerContext ctx, string detail) =>
        ProblemDetailsWriter.WriteAsync(
            ctx.Response,
            StatusCodes.Status400BadRequest,
            "Sage.Validation",
            "Validation failed",
            detail,
            TraceparentAccessor.CurrentTraceId(),
            ctx.Request.RawUrl);
}
