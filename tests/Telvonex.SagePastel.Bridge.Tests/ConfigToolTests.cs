using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using Spectre.Console;
using Telvonex.SagePastel.Bridge.ConfigTool;
using Telvonex.SagePastel.Bridge.ConfigTool.Wizard;
using Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

/// <summary>The tool writes through the one global AnsiConsole, so these run one at a time.</summary>
[CollectionDefinition("ConfigTool console", DisableParallelization = true)]
public sealed class ConfigToolConsoleCollection
{
}

/// <summary>Runs the configuration tool's own Main, with its console captured.</summary>
internal static class ConfigTool
{
    public static (int Code, string Output) Run(params string[] args)
    {
        var writer = new StringWriter();
        var previous = AnsiConsole.Console;
        AnsiConsole.Console = AnsiConsole.Create(new AnsiConsoleSettings
        {
            Out = new AnsiConsoleOutput(writer),
            Ansi = AnsiSupport.No,
            ColorSystem = ColorSystemSupport.NoColors,
            Interactive = InteractionSupport.No,
        });
        // Wide enough that no path is wrapped.
        AnsiConsole.Console.Profile.Width = 500;
        try
        {
            var code = (int)typeof(CommandLine).Assembly.EntryPoint!.Invoke(null, new object[] { args })!;
            return (code, writer.ToString());
        }
        finally
        {
            AnsiConsole.Console = previous;
        }
    }

    public static string TempDir()
    {
        var dir = Path.Combine(Path.GetTempPath(), "configtool-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>A configured install, as the installer and a first run leave it.</summary>
    public static string WriteConfig(string dir, string listenUrl, string sharedSecret = "")
    {
        var path = Path.Combine(dir, "bridge-config.json");
        var root = new JsonObject
        {
            ["Listen"] = new JsonObject { ["Url"] = listenUrl, ["SharedSecret"] = sharedSecret },
            ["Pastel"] = new JsonObject
            {
                ["SqlServer"] = "127.0.0.1,1",
                ["CommonDatabase"] = "EvolutionCommon",
                ["CompanyDatabase"] = "DemoCo",
                ["CurrencyMode"] = "SingleCurrency",
                ["HomeCurrencyCode"] = "USD",
                ["IntegratedSecurity"] = true,
                ["EvolutionUser"] = "Admin",
            },
        };
        File.WriteAllText(path, root.ToJsonString());
        return path;
    }

    /// <summary>A configured install whose SQL settings point at the stand-in's sample company.</summary>
    public static string WriteConfig(string dir, string listenUrl, StandIn.SqlStandIn sql, string sharedSecret = "")
    {
        var path = WriteConfig(dir, listenUrl, sharedSecret);
        var root = JsonNode.Parse(File.ReadAllText(path))!;
        root["Pastel"]!["SqlServer"] = sql.Server;
        root["Pastel"]!["CompanyDatabase"] = "SampleCo";
        root["Pastel"]!["IntegratedSecurity"] = false;
        root["Pastel"]!["SqlUser"] = "sa";
        root["Pastel"]!["SqlPassword"] = DpapiSecret.Encrypt("standin");
        File.WriteAllText(path, root.ToJsonString());
        return path;
    }

    public static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}

/// <summary>A bridge on loopback answering the routes the tool calls, with canned bodies per path.</summary>
internal sealed class FakeBridge : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly Dictionary<string, string> _bodies;
    public readonly List<string> Requests = new();
    public readonly List<string> Secrets = new();
    public string Url { get; }

    public FakeBridge(Dictionary<string, string> bodies)
    {
        _bodies = bodies;
        Url = $"http://127.0.0.1:{ConfigTool.FreePort()}/";
        _listener.Prefixes.Add(Url);
        _listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = _listener.GetContext(); } catch { return; }
            lock (Requests)
            {
                Requests.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
                Secrets.Add(ctx.Request.Headers["X-Bridge-Secret"] ?? "");
            }
            var found = _bodies.TryGetValue(ctx.Request.Url.AbsolutePath, out var body);
            ctx.Response.StatusCode = found ? 200 : 404;
            var bytes = Encoding.UTF8.GetBytes(found ? body! : "{}");
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }

    public void Dispose() => _listener.Close();
}

[Collection("ConfigTool console")]
public sealed class ConfigToolModeTests
{
    [Fact]
    public void Help_names_every_mode()
    {
        var (code, output) = ConfigTool.Run("--help");

        Assert.Equal(0, code);
        foreach (var flag in new[] { "--dry-run", "--funds", "--licence", "--agent", "--browse", "--counter", "--answers", "--unattended", "--version" })
            Assert.Contains(flag, output);
    }

    [Fact]
    public void Version_prints_the_assembly_version_and_nothing_else()
    {
        var (code, output) = ConfigTool.Run("-v");

        Assert.Equal(0, code);
        Assert.Equal(ToolVersion.Current, output.Trim());
        Assert.NotEqual("unknown", ToolVersion.Current);
    }

    [Fact]
    public void A_missing_config_stops_an_unattended_run_before_any_question()
    {
        var dir = ConfigTool.TempDir();

        var (code, output) = ConfigTool.Run("--unattended", Path.Combine(dir, "bridge-config.json"));

        Assert.Equal(1, code);
        Assert.Contains("not found", output);
    }

    [Fact]
    public void Licence_run_from_an_answers_file_writes_the_keys_encrypted_and_keeps_a_backup()
    {
        var dir = ConfigTool.TempDir();
        var config = ConfigTool.WriteConfig(dir, "http://127.0.0.1:1/");
        var original = File.ReadAllText(config);
        var answers = Path.Combine(dir, "answers.json");
        File.WriteAllText(answers, "{ \"answers\": { \"licence.enter\": \"true\", " +
            "\"licence.serial\": \"env:TEST_CONFIGTOOL_SERIAL\", \"licence.authkey\": \"env:TEST_CONFIGTOOL_AUTHKEY\" } }");
        Environment.SetEnvironmentVariable("TEST_CONFIGTOOL_SERIAL", "SERIAL-1234");
        Environment.SetEnvironmentVariable("TEST_CONFIGTOOL_AUTHKEY", "AUTH-5678");

        var (_, output) = ConfigTool.Run("--licence", "--answers", answers, config);

        var pastel = JsonNode.Parse(File.ReadAllText(config))!["Pastel"]!;
        var key1 = pastel["SdkLicenceKey1"]!.GetValue<string>();
        Assert.NotEqual("SERIAL-1234", key1);
        Assert.Equal("SERIAL-1234", DpapiSecret.Decrypt(key1));
        Assert.Equal("AUTH-5678", DpapiSecret.Decrypt(pastel["SdkLicenceKey2"]!.GetValue<string>()));
        // Everything else the run did not ask about is left as it was.
        Assert.Equal("DemoCo", pastel["CompanyDatabase"]!.GetValue<string>());
        Assert.Equal("Admin", pastel["EvolutionUser"]!.GetValue<string>());
        var backup = Assert.Single(ConfigBackup.List(config));
        Assert.Equal(original, File.ReadAllText(backup));
        Assert.DoesNotContain("SERIAL-1234", output);
    }

    [Fact]
    public void Check_mode_rehearses_against_the_running_bridge_and_writes_a_transcript_of_the_primary_reply()
    {
        using var bridge = new FakeBridge(new Dictionary<string, string>
        {
            ["/healthz"] = "{\"status\":\"healthy\",\"sqlReachable\":true,\"sdkLicenceValid\":true,\"currencyMode\":\"SingleCurrency\",\"homeCurrency\":\"USD\"}",
            ["/version"] = "{\"bridgeVersion\":\"9.8.7\",\"evolutionVersion\":\"10.1\",\"adapter\":\"v10_1\"}",
            ["/billing-periods"] = "[]",
            ["/dry-run"] = "{\"wouldPost\":true,\"posted\":false,\"steps\":[{\"name\":\"resolve-account\",\"ok\":true,\"detail\":\"SCH001\"}]," +
                           "\"failureReason\":null,\"companyDatabase\":\"SampleCo\",\"evolutionVersion\":\"10.1\"}",
        });
        using var sql = new StandIn.SqlStandIn(StandIn.SqlStandIn.SampleCompanyScript);
        var dir = ConfigTool.TempDir();
        var config = ConfigTool.WriteConfig(dir, bridge.Url, sql, DpapiSecret.Encrypt("bridge-secret-value"));
        var answers = Path.Combine(dir, "answers.json");
        File.WriteAllText(answers, "{ \"dryrun.account\": \"SCH001\", \"dryrun.amount\": \"12.50\" }");

        var (code, output) = ConfigTool.Run("--dry-run", "--answers", answers, config);

        Assert.True(code == 0, output);
        // The operator's account, then one sample account from the sample company's other fund.
        Assert.Equal(2, bridge.Requests.Count(r => r == "POST /dry-run"));
        Assert.Contains("All 2 funds would post", output);
        Assert.All(bridge.Secrets.Where((_, i) => !bridge.Requests[i].Contains("/healthz")), s => Assert.Equal("bridge-secret-value", s));
        Assert.Contains("200 9.8.7", output);
        // The declared mode comes from the installed file, so the bound one agrees with it.
        Assert.DoesNotContain("MISMATCH", output);
        var transcript = File.ReadAllText(output.Split('\n').Select(l => l.Trim()).Where(l => l.EndsWith(".txt"))
            .Select(l => l.Substring(l.IndexOf(DryRunArtefact.Directory, StringComparison.Ordinal))).First());
        Assert.Contains("resolve-account", transcript);
        Assert.Contains("RESULT  a receipt would post", transcript);
        Assert.DoesNotContain("bridge-secret-value", transcript);
    }

    [Fact]
    public void A_hard_failure_stops_the_run_and_a_missing_answer_names_its_key()
    {
        var state = new WizardState(new JsonObject(), "x.json", new UnattendedPrompt(new Dictionary<string, string>()));
        var asked = new Probe("asks", PhaseGate.Hard, s => { s.Prompt.Text("agent.name.typed", "Agent"); return PhaseResult.Pass("never"); });
        var later = new Probe("later", PhaseGate.Soft, _ => PhaseResult.Pass("ran"));

        var previous = AnsiConsole.Console;
        AnsiConsole.Console = AnsiConsole.Create(new AnsiConsoleSettings { Out = new AnsiConsoleOutput(new StringWriter()) });
        bool ok;
        try { ok = new PhasePipeline(new IPhase[] { asked, later }).Run(state); }
        finally { AnsiConsole.Console = previous; }

        Assert.False(ok);
        var only = Assert.Single(state.Results);
        Assert.Equal(PhaseOutcome.Failed, only.Value.Outcome);
        Assert.Contains("agent.name.typed", only.Value.Remedy);
    }

    [Fact]
    public void Phases_that_need_the_bridge_are_skipped_until_the_config_is_written()
    {
        var state = new WizardState(new JsonObject(), "x.json", new UnattendedPrompt(new Dictionary<string, string>()));
        var needsBridge = new Probe("verify", PhaseGate.Soft, _ => PhaseResult.Pass("ran"), requiresBridge: true);

        var previous = AnsiConsole.Console;
        AnsiConsole.Console = AnsiConsole.Create(new AnsiConsoleSettings { Out = new AnsiConsoleOutput(new StringWriter()) });
        try { new PhasePipeline(new IPhase[] { needsBridge }).Run(state); }
        finally { AnsiConsole.Console = previous; }

        Assert.Equal(PhaseOutcome.Skipped, Assert.Single(state.Results).Value.Outcome);
    }

    private sealed class Probe : IPhase
    {
        private readonly Func<WizardState, PhaseResult> _run;
        public Probe(string id, PhaseGate gate, Func<WizardState, PhaseResult> run, bool requiresBridge = false)
        {
            Id = id; Gate = gate; _run = run; RequiresRunningBridge = requiresBridge;
        }
        public string Id { get; }
        public string Title => Id;
        public PhaseGate Gate { get; }
        public bool RequiresRunningBridge { get; }
        public PhaseResult Run(WizardState state) => _run(state);
    }
}

public sealed class ConfigToolPartsTests
{
    [Fact]
    public void Command_line_takes_the_last_path_and_an_answers_file_implies_unattended()
    {
        var options = CommandLine.Parse(new[] { "--FUNDS", "first.json", "--answers", "a.json", "--bogus", "second.json" });

        Assert.True(options.FundsOnly);
        Assert.True(options.Unattended);
        Assert.Equal("a.json", options.AnswersPath);
        Assert.Equal("second.json", options.ConfigPath);
        Assert.False(CommandLine.Parse(new[] { "--answers" }).Unattended);
    }

    [Fact]
    public void Locator_prefers_the_service_folder_and_reports_other_copies_as_shadowed()
    {
        var service = ConfigTool.TempDir();
        var tool = ConfigTool.TempDir();
        var current = ConfigTool.TempDir();
        File.WriteAllText(Path.Combine(service, "bridge-config.json"), "{}");
        File.WriteAllText(Path.Combine(tool, "bridge-config.json"), "{}");

        var found = BridgeConfigLocator.Resolve(null, service, tool, current);

        Assert.True(found.Exists);
        Assert.Equal(Path.Combine(service, "bridge-config.json"), found.Path);
        Assert.Equal(new[] { Path.Combine(tool, "bridge-config.json") }, found.Shadowed);
    }

    [Fact]
    public void Locator_takes_a_folder_given_on_the_command_line_as_the_file_inside_it()
    {
        var dir = ConfigTool.TempDir();

        var missing = BridgeConfigLocator.Resolve(dir, null, ConfigTool.TempDir(), ConfigTool.TempDir());

        Assert.False(missing.Exists);
        Assert.Equal(Path.Combine(dir, "bridge-config.json"), missing.Path);
        Assert.Empty(missing.Shadowed);
    }

    [Fact]
    public void Saved_answers_carry_env_references_and_an_unattended_run_resolves_them()
    {
        var path = Path.Combine(ConfigTool.TempDir(), "answers.json");
        AnswerFile.Save(path, new Dictionary<string, string> { ["sql.server"] = "PASTEL", ["sql.password"] = "hunter2" });

        Assert.DoesNotContain("hunter2", File.ReadAllText(path));
        var prompt = new UnattendedPrompt(AnswerFile.Load(path));
        Environment.SetEnvironmentVariable("TELVONEX_SAGE_SQL_PASSWORD", "from-the-environment");
        Assert.Equal("PASTEL", prompt.Text("SQL.SERVER", "server"));
        Assert.Equal("from-the-environment", prompt.Secret("sql.password", "password"));
    }

    [Fact]
    public void A_plaintext_secret_in_an_answers_file_is_refused()
    {
        var prompt = new UnattendedPrompt(new Dictionary<string, string> { ["agent.password"] = "plain" });

        var ex = Assert.Throws<InvalidOperationException>(() => prompt.Secret("agent.password", "password"));
        Assert.Contains("plaintext", ex.Message);
    }

    [Fact]
    public void An_unattended_choice_takes_the_proposed_value_only_when_it_is_on_offer()
    {
        var prompt = new UnattendedPrompt(new Dictionary<string, string>());
        var codes = new[] { new Choice("RC", "RC"), new Choice("CSH", "CSH") };

        Assert.Equal("CSH", prompt.Choose("posting.trcode", "code", codes, "CSH"));
        var missing = Assert.Throws<MissingAnswerException>(() => prompt.Choose("posting.trcode", "code", codes, "PM"));
        Assert.Equal("posting.trcode", missing.Key);
    }

    [Fact]
    public void Backups_taken_in_the_same_millisecond_get_numbered_names_and_only_five_are_kept()
    {
        var config = ConfigTool.WriteConfig(ConfigTool.TempDir(), "http://127.0.0.1:1/");
        var stamp = new DateTime(2026, 1, 2, 3, 4, 5, 6);

        var first = ConfigBackup.Create(config, stamp);
        var second = ConfigBackup.Create(config, stamp);
        Assert.EndsWith(".bak-20260102-030405-006", first);
        Assert.EndsWith(".bak-20260102-030405-006-002", second);

        for (var i = 1; i <= 5; i++) ConfigBackup.Create(config, stamp.AddMinutes(i));
        var kept = ConfigBackup.List(config);
        Assert.Equal(5, kept.Count);
        Assert.EndsWith("030905-006", kept[0]);
        Assert.DoesNotContain(first, kept);
    }

    [Fact]
    public void Transcript_reads_the_primary_reply_and_scrubs_secrets()
    {
        var state = new WizardState(new JsonObject { ["Pastel"] = new JsonObject { ["SqlPassword"] = "enc" } }, "x.json",
            new UnattendedPrompt(new Dictionary<string, string>()));
        state.DryRunAccount = "HSE001";
        var bundle = new JsonObject
        {
            ["primary"] = new JsonObject
            {
                ["wouldPost"] = false,
                ["failureReason"] = "No route for fund HSE (pw=topsecret1)",
                ["steps"] = new JsonArray(new JsonObject { ["name"] = "route", ["ok"] = false, ["detail"] = "no code" }),
            },
            ["byFund"] = new JsonArray(),
        };

        var paths = DryRunArtefact.Write(state, bundle, "test-" + Guid.NewGuid().ToString("N"), new[] { "topsecret1" });

        var text = File.ReadAllText(paths.Single(p => p.EndsWith(".txt")));
        Assert.Contains("FAIL  route", text);
        Assert.Contains("would NOT post: No route for fund HSE", text);
        Assert.DoesNotContain("topsecret1", text);
        Assert.DoesNotContain("topsecret1", File.ReadAllText(paths.Single(p => p.EndsWith(".json"))));
    }

    [Fact]
    public void A_secret_with_a_plus_is_scrubbed_from_the_json_record_too()
    {
        var state = new WizardState(new JsonObject(), "x.json", new UnattendedPrompt(new Dictionary<string, string>()));
        var bundle = new JsonObject { ["primary"] = new JsonObject { ["failureReason"] = "Login failed (pw=top+secret1)" } };

        var paths = DryRunArtefact.Write(state, bundle, "test-" + Guid.NewGuid().ToString("N"), new[] { "top+secret1" });

        Assert.DoesNotContain("secret1", File.ReadAllText(paths.Single(p => p.EndsWith(".json"))));
    }

    [Fact]
    public void Home_menu_steers_at_the_full_wizard_when_the_currency_mode_is_missing()
    {
        var none = new UnattendedPrompt(new Dictionary<string, string>());
        var root = new JsonObject { ["Pastel"] = new JsonObject { ["SqlServer"] = "S", ["CompanyDatabase"] = "C" } };

        Assert.Equal(RunMode.Configure, HomeMenu.Choose(HomeMenu.Read(root), none));
        root["Pastel"]!["CurrencyMode"] = "SingleCurrency";
        Assert.Equal(RunMode.Funds, HomeMenu.Choose(HomeMenu.Read(root), none));
        Assert.Equal(RunMode.Counter, HomeMenu.Choose(HomeMenu.Read(root),
            new UnattendedPrompt(new Dictionary<string, string> { ["home"] = "counter" })));
        Assert.Equal(RunMode.Configure, HomeMenu.Choose(HomeMenu.Read(new JsonObject()), none));
    }

    [Fact]
    public void Matching_bills_on_a_mostly_unmatched_ledger_is_a_misfit()
    {
        var bills = new LedgerMatchStats(100, 20, 10, 70);
        var receipts = new LedgerMatchStats(80, 10, 0, 70);

        Assert.Equal(FitVerdict.Misfit, LedgerFit.Assess(MatchingMode.Targeted, bills, receipts, 500, 0).Verdict);
        Assert.Equal(FitVerdict.Fits, LedgerFit.Assess(MatchingMode.None, bills, receipts, 500, 0).Verdict);
        Assert.Equal(FitVerdict.Advice, LedgerFit.Assess(MatchingMode.None, new LedgerMatchStats(100, 90, 0, 10), receipts, 500, 0).Verdict);
        Assert.Equal(FitVerdict.Advice, LedgerFit.Assess(MatchingMode.Targeted, new LedgerMatchStats(49, 0, 0, 49), receipts, 500, 0).Verdict);
    }

    [Fact]
    public void A_route_whose_code_credits_another_fund_or_does_not_exist_is_an_error()
    {
        var codes = new[] { new ReceiptCodeInfo(1, "HSEC", "House cash", false, false, "WAT/1000", "Water control", "BNK/2000", "Bank") };
        var routes = new[]
        {
            new ConfiguredRoute(0, "HSE", "CASH", "", "USD", "HSEC"),
            new ConfiguredRoute(1, "HSE", "CARD", "", "USD", "NOPE"),
        };

        var (findings, _) = RouteReview.Review(codes, Array.Empty<CodeUsage>(), routes);

        Assert.Contains(findings, f => f.Severity == RouteSeverity.Error && f.Code == "HSEC" && f.Message.Contains("WAT"));
        Assert.Contains(findings, f => f.Severity == RouteSeverity.Error && f.Code == "NOPE");
    }
}

/// <summary>The modes that read SQL, against the SQL Server stand-in loaded with the sample company.</summary>
[Collection("ConfigTool console")]
public sealed class ConfigToolStandInTests
{
    [Fact]
    public void Unattended_full_wizard_writes_the_answers_into_bridge_config_json()
    {
        using var sql = new StandIn.SqlStandIn(StandIn.SqlStandIn.SampleCompanyScript);
        var dir = ConfigTool.TempDir();
        var config = ConfigTool.WriteConfig(dir, "http://127.0.0.1:1/");
        var answers = Path.Combine(dir, "answers.json");
        File.WriteAllText(answers, new JsonObject
        {
            ["answers"] = new JsonObject
            {
                ["sql.server"] = sql.Server, ["sql.auth"] = "sql", ["sql.user"] = "sa",
                ["sql.password"] = "env:TEST_CONFIGTOOL_SQL_PASSWORD", ["common.database"] = "Common",
                ["licence.enter"] = "false", ["currency.mode"] = "MultiCurrencyModule", ["companies.database"] = "SampleCo",
                ["currency.iso.SampleCo"] = "ZAR", ["agent.action"] = "replace", ["agent.name"] = "Admin",
                ["agent.password"] = "env:TEST_CONFIGTOOL_AGENT_PASSWORD", ["posting.trcode"] = "PM", ["posting.perfund"] = "false",
            },
        }.ToJsonString());
        Environment.SetEnvironmentVariable("TEST_CONFIGTOOL_SQL_PASSWORD", "standin");
        Environment.SetEnvironmentVariable("TEST_CONFIGTOOL_AGENT_PASSWORD", "agent-pw");

        var (_, output) = ConfigTool.Run("--answers", answers, config);

        var pastel = JsonNode.Parse(File.ReadAllText(config))!["Pastel"]!;
        Assert.True(pastel["SqlServer"]?.GetValue<string>() == sql.Server, output);
        Assert.Equal("SampleCo", pastel["CompanyDatabase"]!.GetValue<string>());
        Assert.Equal("MultiCurrencyModule", pastel["CurrencyMode"]!.GetValue<string>());
        Assert.Equal("ZAR", pastel["HomeCurrencyCode"]!.GetValue<string>());
        Assert.Equal("PM", pastel["ReceiptTransactionCode"]!.GetValue<string>());
        Assert.Equal("standin", DpapiSecret.Decrypt(pastel["SqlPassword"]!.GetValue<string>()));
        Assert.Equal("agent-pw", DpapiSecret.Decrypt(pastel["EvolutionPassword"]!.GetValue<string>()));
        // The agent list comes from the SDK's agents table.
        Assert.Contains("read from dbo._rtblAgents", output);
    }

    [Fact]
    public void Browse_and_counter_read_the_ledger_and_change_nothing()
    {
        using var sql = new StandIn.SqlStandIn(StandIn.SqlStandIn.SampleCompanyScript);
        var config = ConfigTool.WriteConfig(ConfigTool.TempDir(), "http://127.0.0.1:1/", sql);
        var before = File.ReadAllText(config);

        var (browseCode, browse) = ConfigTool.Run("--browse", "--unattended", config);
        var (counterCode, counter) = ConfigTool.Run("--counter", "--unattended", config);

        Assert.True(browseCode == 0, browse);
        Assert.Contains("Funds in SampleCo", browse);
        Assert.Contains("│ SCH ", browse);
        Assert.Contains("│ BUS ", browse);
        Assert.True(counterCode == 0, counter);
        Assert.Contains("Receipt codes in use that no route names", counter);
        Assert.Contains("│ PM ", counter);
        Assert.Equal(before, File.ReadAllText(config));
    }
}
