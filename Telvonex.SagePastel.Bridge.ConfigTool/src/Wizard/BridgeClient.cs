using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>Outcome of one HTTP call to the bridge, with the status code kept separately from any
/// transport failure so the two are never conflated (401 means running but unauthorised).</summary>
public sealed class BridgeCall
{
    /// <summary>
    /// Stays 0 when no response arrived; check Reached before reading it.
    /// </summary>
    public int StatusCode;
    public string Body = string.Empty;

    /// <summary>Set only when no HTTP response was received at all.</summary>
    public string? TransportError;

    public bool Reached => TransportError == null;
    /// <summary>
    /// 2xx only; a 401 or 500 is Reached but not Ok.
    /// </summary>
    public bool Ok => Reached && StatusCode is >= 200 and < 300;

    public JsonNode? Json
    {
        // Parsed on each access; an empty or non-JSON body gives null rather than throwing.
        get { try { return JsonNode.Parse(Body); } catch { return null; } }
    }

    public string Describe() => Reached ? $"HTTP {StatusCode}" : TransportError!;
}

/// <summary>
/// Client for the bridge's own HTTP API. The shared secret, when set, is sent in the
/// <c>X-Bridge-Secret</c> header of authenticated calls.
/// </summary>
public sealed class BridgeClient : IDisposable
{
    private static readonly JsonSerializerOptions SerializerOptions = new() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };

    private readonly HttpClient _http;
    private readonly string _baseUrl;
    private readonly string _secret;

    public BridgeClient(string baseUrl, string sharedSecret, TimeSpan? timeout = null)
    {
        // Trailing slashes are trimmed so paths beginning with '/' join with exactly one slash.
        _baseUrl = (baseUrl ?? string.Empty).TrimEnd('/');
        _secret = sharedSecret ?? string.Empty;
        // Without a timeout argument a call fails after 30 seconds and comes back as a transport
        // error.
        _http = new HttpClient { Timeout = timeout ?? TimeSpan.FromSeconds(30) };
    }

    /// <summary>GET; pass <c>authenticated: false</c> for endpoints that need no secret.</summary>
    public BridgeCall Get(string path, bool authenticated = true) => Send(HttpMethod.Get, path, null, authenticated);

    public BridgeCall PostJson(string path, object payload) =>
        Send(HttpMethod.Post, path, JsonSerializer.Serialize(payload, SerializerOptions), authenticated: true);

    private BridgeCall Send(HttpMethod method, string path, string? json, bool authenticated)
    {
        var call = new BridgeCall();
        try
        {
            using var request = new HttpRequestMessage(method, _baseUrl + path);
            // An empty secret sends no header at all, even for authenticated calls.
            if (authenticated && _secret.Length > 0)
                request.Headers.Add("X-Bridge-Secret", _secret);
            if (json != null)
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");

            // Blocks on the async call because every caller here is synchronous.
            using var response = _http.SendAsync(request).GetAwaiter().GetResult();
            call.StatusCode = (int)response.StatusCode;
            call.Body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
        }
        catch (Exception ex)
        {
            // First line of the message only.
            call.TransportError = ex.Message.Split('\n')[0];
        }
        // Never throws for network failures; the caller inspects TransportError instead.
        return call;
    }

    public void Dispose() => _http.Dispose();
}
