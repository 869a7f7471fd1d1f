using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Extensions.Configuration;
using Serilog;
using Telvonex.Observability;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

public class ObservabilityTests
{
    private static IConfiguration Config(params (string Key, string Value)[] values) =>
        new ConfigurationBuilder()
            .AddInMemoryCollection(values.Select(v => new KeyValuePair<string, string?>(v.Key, v.Value)))
            .Build();

    [Fact]
    public void Log_lines_reach_the_gateway_at_the_logs_path_with_the_client_token_and_id()
    {
        var port = FreePort();
        using var gateway = new HttpListener();
        gateway.Prefixes.Add($"http://127.0.0.1:{port}/");
        gateway.Start();
        var received = Task.Run(() =>
        {
            var context = gateway.GetContext();
            using var body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            var request = (Path: context.Request.Url!.AbsolutePath, Auth: context.Request.Headers["Authorization"],
                Client: context.Request.Headers[TelvonexObservabilityResolver.ClientIdHeader],
                Body: Encoding.UTF8.GetString(body.ToArray()));
            context.Response.StatusCode = 200;
            context.Response.Close();
            return request;
        });

        var raw = Config(("Observability:Endpoint", $"http://127.0.0.1:{port}/otlp"),
            ("Observability:ClientId", "machine-7"), ("Observability:ClientToken", "tok-7"));
        var logger = BridgeLogExport.WriteToGateway(new LoggerConfiguration(), raw, out var problem).CreateLogger();
        logger.Information("Bridge started for {Company}", "ACME");
        logger.Dispose();

        Assert.Null(problem);
        Assert.True(received.Wait(TimeSpan.FromSeconds(30)), "nothing reached the gateway");
        Assert.Equal("/otlp/v1/logs", received.Result.Path);
        Assert.Equal("Bearer tok-7", received.Result.Auth);
        Assert.Equal("machine-7", received.Result.Client);
        Assert.Contains("Bridge started for ACME", received.Result.Body);
    }

    [Fact]
    public void Without_a_client_token_nothing_is_exported()
    {
        var raw = Config(("Observability:Endpoint", "http://127.0.0.1:4318/"), ("Observability:ClientId", "machine-7"));
        var before = new LoggerConfiguration();

        var after = BridgeLogExport.WriteToGateway(before, raw, out var problem);

        Assert.Same(before, after);
        Assert.Null(problem);
        Assert.False(BridgeLogExport.Enabled(raw));
    }

    [Theory]
    [InlineData("Observability:Enabled")]
    [InlineData("Observability:LogsEnabled")]
    public void A_switch_set_to_false_keeps_export_off_despite_a_token(string key)
    {
        var raw = Config(("Observability:Endpoint", "http://127.0.0.1:4318/"),
            ("Observability:ClientToken", "tok-7"), (key, "false"));

        Assert.False(BridgeLogExport.Enabled(raw));
        Assert.True(BridgeLogExport.Enabled(Config(("Observability:Endpoint", "http://127.0.0.1:4318/"),
            ("Observability:ClientToken", "tok-7"))));
    }

    [Fact]
    public void A_config_without_the_observability_section_resolves_to_nothing()
    {
        var raw = Config(("Logging:Path", "logs/bridge-.log"));

        Assert.Null(TelvonexObservabilityResolver.Resolve(raw, "sage-pastel-bridge", null, null, null));
        Assert.False(BridgeLogExport.Enabled(raw));
    }

    [Fact]
    public void An_unusable_endpoint_is_reported_and_the_logger_is_left_as_it_was()
    {
        var raw = Config(("Observability:Endpoint", "ftp://127.0.0.1/"), ("Observability:ClientToken", "tok-7"));
        var before = new LoggerConfiguration();

        var after = BridgeLogExport.WriteToGateway(before, raw, out var problem);

        Assert.Same(before, after);
        Assert.Contains("Observability:Endpoint", problem);
    }

    [Fact]
    public void Explicit_service_name_environment_and_product_win_over_the_section()
    {
        var raw = Config(("Observability:ServiceName", "svc-from-config"), ("Observability:Environment", "prod"),
            ("Observability:Product", "other-product"), ("Observability:ClientId", " machine-7 "));

        var options = TelvonexObservabilityResolver.Resolve(raw, "sage-pastel-bridge", "telvonex-sage-pastel-bridge",
            "staging", o => o.Product = "sage-pastel-bridge")!;
        var attributes = TelvonexObservabilityResolver.ResourceAttributes(options);

        Assert.Equal("telvonex-sage-pastel-bridge", attributes["service.name"]);
        Assert.Equal("staging", attributes["deployment.environment"]);
        Assert.Equal("sage-pastel-bridge", attributes["telvonex.product"]);
        Assert.Equal("machine-7", attributes["telvonex.client_id"]);
        Assert.Equal("svc-from-config",
            TelvonexObservabilityResolver.ResourceAttributes(
                TelvonexObservabilityResolver.Resolve(raw, "sage-pastel-bridge", null, null, null)!)["service.name"]);
    }

    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }
}
