namespace Telvonex.SagePastel.Bridge.Host.Http;

/// <summary>The HTTP status codes the bridge answers with.</summary>
public static class StatusCodes
{
    public const int Status200OK = 200;
    public const int Status400BadRequest = 400;
    public const int Status401Unauthorized = 401;
    public const int Status403Forbidden = 403;
    public const int Status404NotFound = 404;
    public const int Status405MethodNotAllowed = 405;
    public const int Status409Conflict = 409;
    public const int Status500InternalServerError = 500;
    public const int Status501NotImplemented = 501;
    public const int Status502BadGateway = 502;
    public const int Status503ServiceUnavailable = 503;
}
