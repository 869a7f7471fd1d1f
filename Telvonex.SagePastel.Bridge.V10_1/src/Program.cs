using Telvonex.Observability;
using Telvonex.SagePastel.Bridge.Adapters.V10_1;
using Telvonex.SagePastel.Bridge.Host.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Currency;
using Telvonex.SagePastel.Bridge.Host.Endpoints;
using Telvonex.SagePastel.Bridge.Host.Fiscal;
using Telvonex.SagePastel.Bridge.Host.Http;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Telvonex.SagePastel.Bridge.Host.Idempotency;
using Telvonex.SagePastel.Bridge.Host.Sdk;
using Telvonex.SagePastel.Bridge.Host.Sql;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Formatting.Compact;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading;

namespace Telvonex.SagePastel.Bridge.V10_1;

/// <summary>
/// Sibling bridge process for Sage Pastel Accounting 10.1.
/// Hosts the version-independent engine from
/// <see cref="Telvonex.SagePastel.Bridge.Host"/> plus every
/// 10.1-specific seam from <see cref="Telvonex.SagePastel.Bridge.Adapters.V10_1"/>.
///
/// runtime: net48, x86 (32-bit) only: the SDK is x86-only, and the preflight refuses a 64-bit process.
/// </summary>
internal static class Program
{
    /// <summary>The Windows service name.</summary>
    internal const string ServiceName = "TelvonexPastelBridge";

    private static int Main(string[] args)
    {
        // ---- CLI subcommands (handled before anything else) ---------------
        if (HasFlag(args, "--check-config"))
            return CheckConfig(AppDomain.CurrentDomain.BaseDirectory);

        // A service process is not UserInteractive. Anyone running the exe
        // by hand is, or passes --console to be explicit.
        var consoleMode = HasConsoleFlag(args) || Environment.UserInteractive;

        var baseDir = AppDomain.CurrentDomain.BaseDirectory;

        BridgeConfig cfg;
        IConfiguration raw;
        try
        {
            // Serilog is not configured yet at this point, so a config failure can only be
            // reported through stderr or the EventLog, never through the log file.
            cfg = LoadConfig(baseDir, out raw);
        }
        catch (Exception ex)
        {
            ReportStartupError(ex.Message, !consoleMode);
            // Only ConfigError carries a specific exit code. Any other exception thrown while
            // loading, such as a failure inside Bind, exits with 1.
            return ex is ConfigError ce ? ce.ExitCode : 1;
        }

        // Shared machine observability identity, logged below.
        var machine = BridgeMachineIdentity.Offer(cfg, raw);

        var loggerConfig = new LoggerConfiguration()
            .MinimumLevel.Information()
            .Enrich.FromLogContext()
            .Enrich.WithProperty("service_name", "telvonex-sage-pastel-bridge")
            .Enrich.WithProperty("product", "sage-pastel-bridge")
            // Rolling file sink — one compact JSON line per event, daily
            // rolling, Logging.RetainDays files of history.
            .WriteTo.File(
                formatter: new CompactJsonFormatter(),
                path: Path.Combine(baseDir, cfg.Logging.Path),
                rollingInterval: RollingInterval.Day,
                fileSizeLimitBytes: 1024L * 1024 * 1024,
                retainedFileCountLimit: Math.Max(1, cfg.Logging.RetainDays));

        // Log export to the observability gateway. Off when this machine has
        // no client token, or when disabled — file-only logging then.
        loggerConfig = BridgeLogExport.WriteToGateway(loggerConfig, raw, out var exportProblem);

        // Console sink only when running by hand — a service process has no
        // console.
        if (consoleMode)
            loggerConfig = loggerConfig.WriteTo.Console(
                outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}");

        Log.Logger = loggerConfig.CreateLogger();
        if (exportProblem is not null)
            Log.Warning("{LogExportProblem}", exportProblem);
        else
            Log.Information("Log export to the observability gateway: {LogExport}",
                BridgeLogExport.Enabled(raw) ? "on" : "off (no client token on this machine, or disabled)");
        Log.Information("Machine observability identity: {ClientId} (from {Source})",
            machine?.ClientId ?? "none", machine?.Source ?? "-");

        // ---- Startup preflight: environment, config, Pastel stack ---------
        var findings = new List<PreflightFinding>(
            StartupPreflight.CheckEnvironmentAndConfig(cfg, Environment.Is64BitProcess));
        // Only the default company's read-only connection is probed here. Other companies that are
        // resolved per call are not checked at startup.
        var resolvedDb = new CompanyDatabaseResolver(cfg.Pastel).Default;
        // Default-wired bridge: preflight only the default company.
        var sqlFinding = StartupPreflight.CheckSqlAccess(
            resolvedDb.ReadOnlyConnectionString, resolvedDb.CompanyDatabase);
        if (sqlFinding is not null) findings.Add(sqlFinding);

        // Surface warnings as visible log entries — operators should see drift
        // risks at startup without anyone having to crack open a terminal.
        foreach (var f in findings)
        {
            // Fatal findings are logged one by one here and then again as a single summary through
            // ReportStartupError, so they reach both the log file and the SCM or console.
            if (f.IsFatal) Log.Fatal("Preflight: {Finding}", f.Message);
            else Log.Warning("Preflight: {Finding}", f.Message);
        }

        var fatal = findings.FindAll(f => f.IsFatal);
        if (fatal.Count > 0)
        {
            // Bubble the same message out to stderr / EventLog so the
            // installer sees a non-zero exit code, and skip Run() entirely.
            ReportStartupError($"Bridge refusing to start — {fatal.Count} blocking " +
                $"problem(s) found at startup:{Environment.NewLine}" +
                string.Join(Environment.NewLine, fatal.ConvertAll(f => "  * " + f.Message)),
                !consoleMode);
            // Flushes the log before the early return, because the finally block below does not
            // cover this path.
            Log.CloseAndFlush();
            // Exit codes: 64 means the config file is missing or not valid JSON, 65 means required
            // fields are missing, 66 means a secret could not be unprotected, and 67 means a fatal
            // preflight finding. 1 is every other startup failure, so an installer can tell from
            // the code alone which stage failed.
            return 67; // distinct from 64/65/66 used by config errors
        }

        try
        {
            // ---- Console mode -------------------------------------------
            if (consoleMode)
            {
                // Disposing at the end of this block stops the listener and then the container, so
                // ENTER always shuts down in that order.
                using var running = RunningBridge.Start(cfg);
                Console.WriteLine($"Bridge.v10_1 listening on {cfg.Listen.Url}");
                Console.WriteLine($"Adapter: {running.AdapterVersion}");
                Console.WriteLine("Press ENTER to stop.");
                // ReadLine returns null once stdin reaches end of input, so a console run with
                // redirected input stops immediately instead of waiting.
                Console.ReadLine();
                return 0;
            }

            // ---- Windows service ----------------------------------------
            ServiceBase.Run(new BridgeWindowsService(() => RunningBridge.Start(cfg)));
            return 0;
        }
        catch (Exception ex)
        {
            Log.Fatal(ex, "Bridge.v10_1 failed at startup.");
            // Still attached to a console? Put the reason in front of the
            // operator, not just in the log file.
            if (consoleMode) Console.Error.WriteLine($"Fatal: {ex.Message}");
            // Also reached when OnStart rethrows through ServiceBase.Run. The logger may already
            // be closed by that point, and CloseAndFlush runs again in the finally block.
            return 1;
        }
        finally
        {
            Log.CloseAndFlush();
        }
    }

    // ------------------------------------------------------------------------
    // Config
    // ------------------------------------------------------------------------

    private static BridgeConfig LoadConfig(string baseDir) => LoadConfig(baseDir, out _);

    /// <summary>
    /// Load bridge-config.json next to the exe. Whole-file parses cleanly or the
    /// service refuses to start — silent defaults on listen address or SQL
    /// server name would be diagnostically painful when the bridge is "running"
    /// but listening on the wrong port.
    /// </summary>
    /// <remarks>
    /// <paramref name="raw"/> is the file's raw configuration — kept for what
    /// the typed <see cref="BridgeConfig"/> does not carry: the gateway's
    /// log-export settings (see <see cref="BridgeLogExport"/>).
    /// <see cref="CheckConfig"/> discards it.
    ///
    /// DPAPI unprotection happens here, once: every secret read happens after
    /// this, so nothing downstream can mistake a protected blob for a value.
    /// </remarks>
    private static BridgeConfig LoadConfig(string baseDir, out IConfiguration raw)
    {
        var path = Path.Combine(baseDir, "bridge-config.json");
        if (!File.Exists(path))
            throw new ConfigError(64,
                $"bridge-config.json not found at {path}. Copy bridge-config.example.json " +
                "next to the exe, edit the values, and re-run.");

        IConfigurationRoot root;
        try
        {
            // reloadOnChange is false, so edits to the file while the bridge runs take effect only
            // after a restart.
            root = new ConfigurationBuilder()
                .SetBasePath(baseDir)
                .AddJsonFile("bridge-config.json", optional: false, reloadOnChange: false)
                .Build();
        }
        catch (Exception ex)
        {
            // Parse errors are wrapped with the same exit code 64 as a missing file. The
            // doubled-backslash hint covers the most common hand-editing mistake in this file.
            throw new ConfigError(64,
                $"bridge-config.json is not valid JSON: {ex.Message} If a value contains " +
                "a backslash — a named SQL instance such as HOST\\SQLEXPRESS — it must be " +
                "doubled in JSON: \"SqlServer\": \"HOST\\\\SQLEXPRESS\".");
        }

        var cfg = new BridgeConfig();
        root.Bind(cfg);
        raw = root;

        // Each secret is replaced in place with its plaintext. Validate runs after this, so it
        // checks the unprotected values and not the stored blobs.
        cfg.Listen.SharedSecret = Decrypt("Listen.SharedSecret", cfg.Listen.SharedSecret);
        cfg.Pastel.SdkLicenceKey1 = Decrypt("Pastel.SdkLicenceKey1", cfg.Pastel.SdkLicenceKey1);
        cfg.Pastel.SdkLicenceKey2 = Decrypt("Pastel.SdkLicenceKey2", cfg.Pastel.SdkLicenceKey2);
        cfg.Pastel.SqlPassword = Decrypt("Pastel.SqlPassword", cfg.Pastel.SqlPassword);
        cfg.Pastel.EvolutionPassword = Decrypt("Pastel.EvolutionPassword", cfg.Pastel.EvolutionPassword);

        // Validate returns the names of the missing fields. An empty join result means every
        // required field is present. For example, two missing fields produce "A, B".
        var missing = string.Join(", ", cfg.Validate());
        if (!string.IsNullOrEmpty(missing))
            throw new ConfigError(65,
                $"bridge-config.json missing required fields: {missing}. " +
                "Fill these in (SQL Server, company database, Pastel licence, Evolution " +
                "credentials) and restart the service.");
        return cfg;
    }

    /// <summary>
    /// Unprotect one secret, mapping a DPAPI failure to an exit-code-66
    /// config error.
    /// </summary>
    private static string Decrypt(string field, string value)
    {
        try
        {
            return DpapiSecret.Decrypt(value);
        }
        catch (DpapiSecretException ex)
        {
            // A DPAPI failure is wrapped so that Main returns 66. The field name is prefixed so
            // the operator knows which secret to re-protect.
            throw new ConfigError(66, $"{field}: {ex.Message}");
        }
    }

    // ------------------------------------------------------------------------
    // Startup-error reporting
    // ------------------------------------------------------------------------

    /// <summary>
    /// Report a startup failure in a way the service-control manager can
    /// actually see. A service process has no console — its <c>stderr</c> is
    /// the null device — so console-only reporting would leave Windows' Event
    /// Viewer with only the bare generic "service-specific error" message and
    /// the real cause thrown away. A service therefore writes the message to
    /// the EventLog; console mode keeps stderr.
    /// </summary>
    private static void ReportStartupError(string message, bool runAsService)
    {
        if (runAsService)
        {
            // The ServiceName constant is used as the event source name. It must match the source
            // the installer registers, or WriteEntry throws and the catch below swallows it.
            try { EventLog.WriteEntry(ServiceName, message, EventLogEntryType.Error); }
            // A missing/unregistered source or a denied event log must never
            // mask the real startup failure — the caller still surfaces the
            // exit code, just with less detail.
            catch { /* swallow — diagnostics must never mask the startup error */ }
        }
        else Console.Error.WriteLine(message);
    }

    private sealed class ConfigError : Exception
    {
        public int ExitCode { get; }
        public ConfigError(int exitCode, string message) : base(message) { ExitCode = exitCode; }
    }

    // ------------------------------------------------------------------------
    // Services wiring
    // ------------------------------------------------------------------------

    private static ServiceProvider BuildServices(BridgeConfig cfg)
    {
        var services = new ServiceCollection();

        // Both the whole config and its Pastel section are registered, so a component can depend
        // on either one alone.
        services.AddSingleton(cfg);
        services.AddSingleton(cfg.Pastel);

        services.AddLogging(b => b.AddSerilog());

        // SDK + adapter
        services.AddSingleton<SdkSerializer>();
        services.AddSingleton<PastelV10_1SessionFactory>();
        services.AddSingleton<IPastelAdapter, PastelV10_1Adapter>();

        // Per-call company database resolution.
        services.AddSingleton<ICompanyDatabaseResolver>(new CompanyDatabaseResolver(cfg.Pastel));

        // Engine breadth: Evolution accounts read-through.
        services.AddSingleton<IEvolutionSqlReader>(sp => new EvolutionSqlReader(
            sp.GetRequiredService<ICompanyDatabaseResolver>(),
            sp.GetRequiredService<ILogger<EvolutionSqlReader>>(),
            cfg.Pastel));
        // Currency standing (SYS_Currencies).
        services.AddSingleton<ICurrencyProbe>(sp => new SqlCurrencyProbe(
            sp.GetRequiredService<ICompanyDatabaseResolver>(),
            sp.GetRequiredService<ILogger<SqlCurrencyProbe>>()));
        // Reconciles Pastel's currency grid with the company's SYS_Currencies
        // once per process (see RunningBridge.Start).
        services.AddSingleton<CurrencyDiscovery>();

        // Stores
        services.AddSingleton<IIdempotencyStore>(sp =>
        {
            // The path is relative to the exe directory, not the working directory. Under a
            // service the working directory is usually the system folder, not the install folder.
            var path = Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory,
                cfg.Idempotency.SqliteFile);
            return new SqliteIdempotencyStore(
                path,
                cfg.Idempotency.RetentionDays,
                sp.GetRequiredService<ILogger<SqliteIdempotencyStore>>());
        });

        services.AddSingleton<IFiscalSnapshotStore>(sp =>
        {
            var path = Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory,
                cfg.Fiscal.SqliteFile);
            return new SqliteFiscalSnapshotStore(
                path,
                sp.GetRequiredService<ILogger<SqliteFiscalSnapshotStore>>());
        });

        return services.BuildServiceProvider();
    }

    // ------------------------------------------------------------------------
    // Running instance
    // ------------------------------------------------------------------------

    private sealed class RunningBridge : IDisposable
    {
        private RunningBridge(ServiceProvider services, HttpListenerHost host)
        {
            _services = services;
            _host = host;
        }

        public string AdapterVersion => _services.GetRequiredService<IPastelAdapter>().AdapterVersion;

        private readonly ServiceProvider _services;
        private readonly HttpListenerHost _host;

        public static RunningBridge Start(BridgeConfig cfg)
        {
            // The container is built fresh on every Start call. On any failure before a
            // RunningBridge exists, the catch below must dispose it, because no other owner holds
            // it yet.
            var services = BuildServices(cfg);
            try
            {
                // One-shot, fail-closed: reconcile Pastel's currency grid with
                // the company's SYS_Currencies BEFORE any request can arrive;
                // a failure here fails startup.
                services.GetRequiredService<CurrencyDiscovery>()
                    .EnsureReconciledAsync(CancellationToken.None).GetAwaiter().GetResult();
                // Resolving CurrencyDiscovery again returns the same singleton, so this reads the
                // codes that the reconciliation above produced.
                var served = services.GetRequiredService<CurrencyDiscovery>().DiscoveredCurrencyCodes;
                Log.Information(
                    "Currency deployment: {Mode} — company '{Company}', home {Home}, serving [{Served}]",
                    cfg.Pastel.CurrencyMode, cfg.Pastel.CompanyDatabase,
                    cfg.Pastel.HomeCurrencyCode, string.Join(", ", served));

                var log = services.GetRequiredService<ILogger<HttpListenerHost>>();
                // Route order matters for overlapping patterns. A literal segment must be mapped
                // before a {param} route at the same depth.
                var router = new Router()
                    .Map("GET",  "/healthz",                    HealthEndpoint.HandleAsync)
                    .Map("GET",  "/version",                    VersionEndpoint.HandleAsync)
                    .Map("POST", "/transactions",               TransactionsEndpoint.CreateAsync)
                    .Map("POST", "/transactions/{id}/post",     TransactionsEndpoint.PostAsync)
                    // Before the {id} wildcard route below, which would
                    // otherwise capture /transactions/by-unipay too.
                    .Map("GET",  "/transactions/by-unipay/{unipayPaymentId}", TransactionsEndpoint.FindByUnipayIdAsync)
                    .Map("GET",  "/transactions/{id}",          TransactionsEndpoint.GetFullAsync)
                    // Month-end statement printing.
                    .Map("POST", "/statements",                 StatementsEndpoint.GenerateAsync)
                    .Map("POST", "/statements/query",           StatementsEndpoint.QueryAsync)
                    // Live per-account balance read.
                    .Map("POST", "/debtor-balances/query",      DebtorBalancesEndpoint.QueryAsync)
                    // Engine breadth — read-only account reads.
                    .Map("GET",  "/accounts/{accountNumber}/standing", CounterReadEndpoints.StandingAsync)
                    .Map("POST", "/accounts/changed",           CounterReadEndpoints.ChangedAsync)
                    .Map("POST", "/debtors/query",              CounterReadEndpoints.DebtorsAsync)
                    .Map("GET",  "/billing-codes",              CounterReadEndpoints.BillingCodesAsync)
                    .Map("GET",  "/receipt-routes",             CounterReadEndpoints.ReceiptRoutesAsync)
                    // Billing-period lock guard
                    .Map("GET",  "/billing-periods",            BillingPeriodsEndpoint.ListAsync)
                    .Map("GET",  "/billing-periods/latest",     BillingPeriodsEndpoint.LatestAsync)
                    .Map("GET",  "/currencies",                 CurrenciesEndpoint.ListAsync)
                    .Map("GET",  "/currency-rates",             CurrencyRatesEndpoint.ListAsync)
                    .Map("POST", "/dry-run",                    DryRunEndpoint.RunAsync)
                    // Settlements. find-leg is the recovery path for a
                    // post-side timeout on POST /settlements.
                    .Map("POST", "/settlements",                SettlementsEndpoint.PostAsync)
                    .Map("GET",  "/settlements/legs/{reference}", SettlementsEndpoint.FindLegAsync)
                    .Map("GET",  "/openapi/v1.json",            OpenApiEndpoint.HandleAsync);

                // Every route, including /healthz, passes through this middleware before the
                // router.
                var middleware = new SharedSecretMiddleware(cfg.Listen.SharedSecret);

                var host = new HttpListenerHost(cfg.Listen.Url, router, middleware, services, log);
                host.Start();

                Log.Information("Bridge.v10_1 listening on {Url}", cfg.Listen.Url);
                // From here on, ownership of services and host moves to RunningBridge. Dispose
                // releases the host first, so no request runs against a disposed container.
                return new RunningBridge(services, host);
            }
            catch
            {
                services.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            // The host is stopped before the services it resolves handlers from are disposed.
            _host.Dispose();
            _services.Dispose();
        }
    }

    // ------------------------------------------------------------------------
    // Windows service wrapper
    // ------------------------------------------------------------------------

    private sealed class BridgeWindowsService : ServiceBase
    {
        private readonly Func<RunningBridge> _start;
        private RunningBridge? _running;

        public BridgeWindowsService(Func<RunningBridge> start)
        {
            ServiceName = Program.ServiceName;
            _start = start;
        }

        protected override void OnStart(string[] args)
        {
            // Rethrowing makes the SCM record a failed start. The log is flushed first because the
            // process may end right after.
            try { _running = _start(); }
            catch (Exception ex) { Log.Fatal(ex, "Bridge.v10_1 failed to start."); Log.CloseAndFlush(); throw; }
        }

        protected override void OnStop()
        {
            // Null when OnStart failed or Stop is called twice. The null-conditional call keeps
            // both cases harmless.
            _running?.Dispose();
            _running = null;
            Log.CloseAndFlush();
        }
    }

    // ------------------------------------------------------------------------
    // CLI flag helpers
    // ------------------------------------------------------------------------

    private static bool HasConsoleFlag(string[] args) => HasFlag(args, "--console") || HasFlag(args, "-c");

    /// <summary>
    /// Matching ignores case and needs an exact whole argument. Forms such as "--console=true" are
    /// not recognised.
    /// </summary>
    private static bool HasFlag(string[] args, string flag)
    {
        foreach (var a in args)
            if (string.Equals(a, flag, StringComparison.OrdinalIgnoreCase)) return true;
        return false;
    }

    /// <summary>
    /// Validates bridge-config.json — JSON shape plus required-field non-empty —
    /// without constructing Serilog, the DI container, or the listener. Lets an
    /// installer validate a config and fail fast before the service tries to
    /// start.
    /// </summary>
    private static int CheckConfig(string baseDir)
    {
        try
        {
            // Reuses the same LoadConfig as startup, including DPAPI unprotection. This run must
            // therefore use the same account or machine scope as the service, or the secrets fail
            // with 66.
            LoadConfig(baseDir);
            Console.WriteLine("bridge-config.json is valid.");
            return 0;
        }
        catch (ConfigError ce)
        {
            Console.WriteLine(ce.Message);
            return ce.ExitCode;
        }
        catch (Exception ex) when (ex is FileNotFoundException or FileLoadException
                                   or BadImageFormatException or TypeLoadException)
        {
            // A missing or unloadable assembly during config parse must
            // surface as a real error, not be misreported as "config file
            // unreadable".
            Console.WriteLine($"The bridge could not load its own assemblies: {ex.Message}");
            return 1;
        }
        catch (Exception ex)
        {
            Console.WriteLine($"bridge-config.json could not be read: {ex.Message}");
            // Any other unexpected failure is reported with 65, the same code as missing fields.
            return 65;
        }
    }
}
