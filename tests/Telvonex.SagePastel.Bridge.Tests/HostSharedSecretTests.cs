using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Endpoints;
using Telvonex.SagePastel.Bridge.Host.Http;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

public class HostSharedSecretTests
{
    [Fact]
    public void Secret_must_match_exactly_except_on_healthz()
    {
        var mw = new SharedSecretMiddleware("s3cret");

        Assert.True(mw.IsAllowed("/version", "s3cret"));
        Assert.False(mw.IsAllowed("/version", null));
        Assert.False(mw.IsAllowed("/version", "s3cre"));
        Assert.False(mw.IsAllowed("/version", "s3cret!"));
        Assert.True(mw.IsAllowed("/healthz", null));
        // No secret configured never means anonymous.
        Assert.False(new SharedSecretMiddleware("").IsAllowed("/version", ""));
    }

    [Fact]
    public async Task Listener_answers_401_problem_without_header_and_serves_with_it()
    {
        var port = FreePort();
        var router = new Router()
            .Map("GET", "/healthz", (c, s, v) => ProblemDetailsWriter.WriteJsonAsync(c.Response, 200, new { SdkLicenceValid = true }))
            .Map("GET", "/version", (c, s, v) => ProblemDetailsWriter.WriteJsonAsync(c.Response, 200, new { BridgeVersion = "1" }))
            .Map("GET", "/boom", (c, s, v) => throw new InvalidOperationException("boom"))
            .Map("GET", "/openapi/v1.json", OpenApiEndpoint.HandleAsync);
        using var services = new ServiceCollection().BuildServiceProvider();
        using var host = new HttpListenerHost($"http://127.0.0.1:{port}/", router, new SharedSecretMiddleware("s3cret"), services,
            NullLogger<HttpListenerHost>.Instance);
        host.Start();
        using var http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}") };

        var denied = await http.GetAsync("/version");
        Assert.Equal(HttpStatusCode.Unauthorized, denied.StatusCode);
        Assert.StartsWith("application/problem+json", denied.Content.Headers.ContentType!.ToString());
        using (var problem = JsonDocument.Parse(await denied.Content.ReadAsStringAsync()))
        {
            Assert.Equal(401, problem.RootElement.GetProperty("status").GetInt32());
            Assert.Equal("Sage.Unauthorized", problem.RootElement.GetProperty("type").GetString());
        }

        var health = await http.GetAsync("/healthz");
        Assert.Equal("{\"sdkLicenceValid\":true}", await health.Content.ReadAsStringAsync());

        http.DefaultRequestHeaders.Add("X-Bridge-Secret", "s3cret");
        Assert.Equal("{\"bridgeVersion\":\"1\"}", await http.GetStringAsync("/version"));
        Assert.Equal(HttpStatusCode.NotFound, (await http.GetAsync("/nowhere")).StatusCode);
        Assert.Equal(HttpStatusCode.MethodNotAllowed, (await http.PostAsync("/version", new StringContent(""))).StatusCode);
        Assert.Equal(HttpStatusCode.InternalServerError, (await http.GetAsync("/boom")).StatusCode);
        using var openApi = JsonDocument.Parse(await http.GetStringAsync("/openapi/v1.json"));
        Assert.True(openApi.RootElement.GetProperty("paths").TryGetProperty("/settlements/legs/{reference}", out _));
    }

    private static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}
