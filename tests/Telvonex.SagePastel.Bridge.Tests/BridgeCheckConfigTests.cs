using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

/// <summary>
/// The bridge's --check-config: each exit code its comments name, through Program.CheckConfig,
/// which Main runs with the exe's own folder.
/// </summary>
public sealed class BridgeCheckConfigTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "bridge-check-" + Guid.NewGuid().ToString("N"));

    public BridgeCheckConfigTests() => Directory.CreateDirectory(_dir);

    public void Dispose()
    {
        try { Directory.Delete(_dir, true); } catch { /* temp folder */ }
    }

    internal static string ExampleConfigPath()
    {
        for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
        {
            var candidate = Path.Combine(dir.FullName, "Telvonex.SagePastel.Bridge.V10_1", "bridge-config.example.json");
            if (File.Exists(candidate)) return candidate;
        }
        throw new FileNotFoundException("bridge-config.example.json not found above " + AppDomain.CurrentDomain.BaseDirectory);
    }

    private int CheckConfig()
    {
        var program = Type.GetType("Telvonex.SagePastel.Bridge.V10_1.Program, Telvonex.SagePastel.Bridge.V10_1", throwOnError: true)!;
        var method = program.GetMethod("CheckConfig", BindingFlags.NonPublic | BindingFlags.Static)!;
        return (int)method.Invoke(null, new object[] { _dir })!;
    }

    private void WriteConfig(Func<string, string> edit) =>
        File.WriteAllText(Path.Combine(_dir, "bridge-config.json"), edit(File.ReadAllText(ExampleConfigPath())));

    [Fact]
    public void The_shipped_example_is_a_valid_config()
    {
        WriteConfig(json => json);
        Assert.Equal(0, CheckConfig());
    }

    [Fact]
    public void A_missing_file_exits_64()
    {
        Assert.Equal(64, CheckConfig());
    }

    [Fact]
    public void A_file_that_is_not_json_exits_64()
    {
        WriteConfig(json => json.Replace("\"Listen\": {", "\"Listen\": {{"));
        Assert.Equal(64, CheckConfig());
    }

    [Fact]
    public void A_blank_required_field_exits_65()
    {
        WriteConfig(json => json.Replace("\"SharedSecret\": \"change-me\"", "\"SharedSecret\": \"\""));
        Assert.Equal(65, CheckConfig());
    }

    [Fact]
    public void A_value_that_does_not_bind_exits_65()
    {
        WriteConfig(json => json.Replace("\"CurrencyMode\": \"MultiCurrencyModule\"", "\"CurrencyMode\": \"EveryCurrency\""));
        Assert.Equal(65, CheckConfig());
    }

    [Fact]
    public void A_secret_that_cannot_be_unprotected_exits_66()
    {
        WriteConfig(json => json.Replace("\"SqlPassword\": \"standin\"", "\"SqlPassword\": \"<dpapi:not base64>\""));
        Assert.Equal(66, CheckConfig());
    }
}
