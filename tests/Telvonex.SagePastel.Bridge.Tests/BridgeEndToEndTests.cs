using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Telvonex.SagePastel.Bridge.Host.Sdk;
using Telvonex.SagePastel.Bridge.Tests.StandIn;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

/// <summary>
/// The bridge program (006) started as its Program starts it (RunningBridge.Start: services,
/// currency reconciliation, router, shared secret, listener) against the SQL Server stand-in's
/// sample company, and driven over HTTP.
/// </summary>
// The SDK keeps process-wide commands and defaults: its tests run one at a time.
[Collection("SyreTra SDK posting")]
public sealed class BridgeEndToEndTests : IDisposable
{
    private const string Secret = "e2e-secret";

    private readonly SqlStandIn _sql = new(SqlStandIn.SampleCompanyScript);
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "bridge-e2e-" + Guid.NewGuid().ToString("N"));
    private readonly List<IDisposable> _running = new();
    private readonly HttpClient _http = new() { Timeout = TimeSpan.FromSeconds(60) };

    public BridgeEndToEndTests() => Directory.CreateDirectory(_dir);

    public void Dispose()
    {
        foreach (var r in _running) r.Dispose();
        _http.Dispose();
        _sql.Dispose();
        try { Directory.Delete(_dir, true); } catch { /* temp folder */ }
    }

    private BridgeConfig Config(string licenceKey1, string licenceKey2)
    {
        var cfg = new BridgeConfig();
        cfg.Listen.Url = $"http://127.0.0.1:{FreePort()}/";
        cfg.Listen.SharedSecret = Secret;
        var p = cfg.Pastel;
        p.SqlServer = _sql.Server;
        p.CommonDatabase = "Common";
        p.CompanyDatabase = "SampleCo";
        p.SqlUser = "sa";
        p.SqlPassword = "standin";
        p.SdkLicenceKey1 = licenceKey1;
        p.SdkLicenceKey2 = licenceKey2;
        p.CurrencyMode = CurrencyMode.MultiCurrencyModule;
        p.HomeCurrencyCode = "ZAR";
        p.CurrencySymbolMap["R"] = "ZAR";
        p.CurrencySymbolMap["$"] = "USD";
        p.CurrencySymbolMap["£"] = "GBP";
        p.ReceiptTransactionCode = "PM";
        p.SettlementTransactionCode = "JNL";
        cfg.Idempotency.SqliteFile = Path.Combine(_dir, "idempotency.sqlite");
        cfg.Fiscal.SqliteFile = Path.Combine(_dir, "fiscal.sqlite");
        return cfg;
    }

    /// <summary>Program.RunningBridge.Start(cfg); returns the container it built.</summary>
    private IServiceProvider Start(BridgeConfig cfg)
    {
        var running = Type.GetType("Telvonex.SagePastel.Bridge.V10_1.Program+RunningBridge, Telvonex.SagePastel.Bridge.V10_1", throwOnError: true)!;
        var bridge = (IDisposable)running.GetMethod("Start", BindingFlags.Public | BindingFlags.Static)!.Invoke(null, new object[] { cfg })!;
        _running.Add(bridge);
        return (IServiceProvider)running.GetField("_services", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(bridge)!;
    }

    private async Task<(HttpStatusCode Status, JsonElement Body)> Send(BridgeConfig cfg, HttpMethod method, string path, object? body = null)
    {
        using var request = new HttpRequestMessage(method, cfg.Listen.Url.TrimEnd('/') + path);
        request.Headers.Add("X-Bridge-Secret", Secret);
        if (body != null)
            request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
        using var response = await _http.SendAsync(request);
        var text = await response.Content.ReadAsStringAsync();
        var json = text.Length == 0 ? default : JsonDocument.Parse(text).RootElement.Clone();
        return (response.StatusCode, json);
    }

    private static object Receipt(string paymentId, string account, decimal amount) => new
    {
        unipayPaymentId = paymentId,
        transactionId = paymentId,
        accountNumber = account,
        amount,
        currency = "ZAR",
        transactionDate = new DateTimeOffset(2026, 11, 20, 10, 0, 0, TimeSpan.Zero),
        description = "Counter receipt " + paymentId,
    };

    private static object Settlement(string id) => new
    {
        settlementId = id,
        currency = "ZAR",
        transactionDate = new DateTime(2026, 11, 21),
        transferReference = "TRF-" + id,
        description = "Gateway settlement " + id,
        legs = new[]
        {
            new { reference = id + "-1", debitGlAccount = "8400>001", creditGlAccount = "1000>000", amount = 1000m, description = "Gross" },
            new { reference = id + "-2", debitGlAccount = "1000>000", creditGlAccount = "8400>001", amount = 25m, description = "Fees" },
        },
    };

    private List<Dictionary<string, object?>> Rows(string sql, params (string Name, object Value)[] parameters)
    {
        using var conn = new SqlConnection(_sql.ConnectionString("SampleCo"));
        conn.Open();
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (name, value) in parameters) cmd.Parameters.AddWithValue(name, value);
        using var reader = cmd.ExecuteReader();
        var rows = new List<Dictionary<string, object?>>();
        while (reader.Read())
        {
            var row = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
            for (var i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
            rows.Add(row);
        }
        return rows;
    }

    private void Execute(string sql, params (string Name, object Value)[] parameters)
    {
        using var conn = new SqlConnection(_sql.ConnectionString("SampleCo"));
        conn.Open();
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (name, value) in parameters) cmd.Parameters.AddWithValue(name, value);
        cmd.ExecuteNonQuery();
    }

    /// <summary>Starts the bridge with no keys and sets the SDK's licence state from the test alone.</summary>
    private async Task StartBehindTheLicenceGate(BridgeConfig cfg)
    {
        var sdk = (SdkSerializer)Start(cfg).GetService(typeof(SdkSerializer))!;
        await sdk.RunAsync(() =>
        {
            SyreTra.Internal.EvoSqlApiBase.Legit = true;
            return Task.FromResult(true);
        }, CancellationToken.None);
    }

    [Fact]
    public async Task A_real_start_answers_every_route_and_the_SDK_routes_with_the_licence_refusal()
    {
        // Keys that the SDK's own licence check must refuse: the stand-in's common database holds no registration.
        var cfg = Config("DE0000001", "0");
        Start(cfg);

        var health = await Send(cfg, HttpMethod.Get, "/healthz");
        Assert.Equal(HttpStatusCode.OK, health.Status);
        Assert.False(health.Body.GetProperty("sdkLicenceValid").GetBoolean());
        Assert.True(health.Body.GetProperty("sqlReachable").GetBoolean());

        var receipt = await Send(cfg, HttpMethod.Post, "/transactions", Receipt("UP-7001", "SCH001", 100m));
        Assert.False(receipt.Status < HttpStatusCode.BadRequest, receipt.Body.ToString());
        Assert.Contains("registration record could not be found", receipt.Body.ToString());

        var settlement = await Send(cfg, HttpMethod.Post, "/settlements", Settlement("ST-7001"));
        Assert.False(settlement.Status < HttpStatusCode.BadRequest, settlement.Body.ToString());
        Assert.Contains("registration record could not be found", settlement.Body.ToString());

        // Nothing was posted.
        Assert.Empty(Rows("SELECT AutoIdx FROM PostAR WHERE Reference = @r", ("@r", "UP-7001")));
        Assert.Empty(Rows("SELECT AutoIdx FROM PostGL"));

        // Every other route is found and answers: the SDK-backed ones with the same refusal, the rest from the data.
        const string Refusal = "registration record could not be found";
        var routes = new (HttpMethod Method, string Path, object? Body, bool Sdk)[]
        {
            (HttpMethod.Get, "/version", null, true),
            (HttpMethod.Get, "/currency-rates", null, true),
            (HttpMethod.Post, "/dry-run", new { accountNumber = "SCH001", amount = 100m, currency = "ZAR" }, true),
            (HttpMethod.Get, "/settlements/legs/ST-7001-1?currency=ZAR", null, true),
            (HttpMethod.Post, "/transactions/1/post", new { }, false),
            (HttpMethod.Get, "/transactions/by-unipay/UP-000123", null, false),
            (HttpMethod.Get, "/transactions/2", null, false),
            (HttpMethod.Post, "/statements", new { accountNumber = "SCH001", periodYear = 2026, periodMonth = 10, currency = "ZAR" }, false),
            (HttpMethod.Post, "/statements/query", new { accountNumber = "SCH001", periodYear = 2026, periodMonth = 10 }, false),
            (HttpMethod.Post, "/debtor-balances/query", new { accountNumbers = new[] { "SCH001" } }, false),
            (HttpMethod.Get, "/accounts/SCH001/standing", null, false),
            (HttpMethod.Post, "/accounts/changed", new { }, false),
            (HttpMethod.Post, "/debtors/query", new { }, false),
            (HttpMethod.Get, "/billing-codes", null, false),
            (HttpMethod.Get, "/receipt-routes", null, false),
            (HttpMethod.Get, "/billing-periods", null, false),
            (HttpMethod.Get, "/billing-periods/latest", null, false),
            (HttpMethod.Get, "/currencies", null, false),
            (HttpMethod.Get, "/openapi/v1.json", null, false),
        };
        foreach (var (method, path, body, sdk) in routes)
        {
            var answer = await Send(cfg, method, path, body);
            var text = answer.Body.ToString();
            Assert.False(answer.Status == HttpStatusCode.MethodNotAllowed || text.Contains("No route serves"), $"{method} {path}: {text}");
            if (sdk) Assert.True(text.Contains(Refusal), $"{method} {path}: {text}");
            else Assert.True(answer.Status == HttpStatusCode.OK, $"{method} {path}: {(int)answer.Status} {text}");
        }
    }

    [Fact]
    public async Task Behind_the_licence_gate_a_receipt_posts_with_its_allocation_and_a_settlement_posts_its_GL_legs()
    {
        // No keys: SetLicense refuses on its own, and the licence state comes from the test alone.
        var cfg = Config(string.Empty, string.Empty);
        cfg.Pastel.EvolutionUser = "Bridge";
        Execute("INSERT INTO _rtblAgents (cAgentName, cDisplayName, bAgentActive) VALUES (@n, @n, 1)", ("@n", "Bridge"));
        await StartBehindTheLicenceGate(cfg);

        // SCH001 owes 2300.00 on INV1002; a receipt of 2300.00 settles it.
        var invoice = Rows("SELECT AutoIdx, Outstanding FROM PostAR WHERE Reference = @r", ("@r", "INV1002")).Single();
        Assert.Equal(2300m, Convert.ToDecimal(invoice["Outstanding"]));

        var receipt = await Send(cfg, HttpMethod.Post, "/transactions", Receipt("UP-9001", "SCH001", 2300m));
        Assert.True(receipt.Status < HttpStatusCode.BadRequest, receipt.Body.ToString());
        Assert.True(receipt.Body.GetProperty("success").GetBoolean());
        var receiptId = receipt.Body.GetProperty("erpTransactionId").GetString();

        var posted = Rows("SELECT AutoIdx, AccountLink, Credit, Debit, TrCodeID, Outstanding, cAllocs, UserName FROM PostAR WHERE Reference = @r", ("@r", "UP-9001")).Single();
        Assert.Equal(receiptId, Convert.ToString(posted["AutoIdx"]));
        Assert.Equal(1, Convert.ToInt32(posted["AccountLink"]));
        Assert.Equal(2300m, Convert.ToDecimal(posted["Credit"]));
        Assert.Equal(2, Convert.ToInt32(posted["TrCodeID"]));
        Assert.Equal(0m, Convert.ToDecimal(posted["Outstanding"]));
        Assert.False(string.IsNullOrEmpty(Convert.ToString(posted["cAllocs"])));
        Assert.Equal("Bridge", Convert.ToString(posted["UserName"]));

        var settled = Rows("SELECT Outstanding, cAllocs FROM PostAR WHERE AutoIdx = @id", ("@id", invoice["AutoIdx"]!)).Single();
        Assert.Equal(0m, Convert.ToDecimal(settled["Outstanding"]));
        Assert.Contains(Convert.ToString(posted["AutoIdx"])!, Convert.ToString(settled["cAllocs"]));

        // The receipt's own GL legs: the bank debited, the debtors control credited.
        var receiptGl = Rows("SELECT AccountLink, Debit, Credit FROM PostGL WHERE Reference = @r", ("@r", "UP-9001"));
        Assert.Contains(receiptGl, r => Convert.ToInt32(r["AccountLink"]) == 1 && Convert.ToDecimal(r["Debit"]) == 2300m);
        Assert.Contains(receiptGl, r => Convert.ToInt32(r["AccountLink"]) == 2 && Convert.ToDecimal(r["Credit"]) == 2300m);

        // A two-leg settlement journal: a debit and a credit line per leg under the journal code.
        var settlement = await Send(cfg, HttpMethod.Post, "/settlements", Settlement("ST-9001"));
        Assert.True(settlement.Status < HttpStatusCode.BadRequest, settlement.Body.ToString());
        var legs = settlement.Body.GetProperty("legs").EnumerateArray().ToList();
        Assert.Equal(2, legs.Count);
        Assert.All(legs, l => Assert.False(l.GetProperty("alreadyPosted").GetBoolean()));

        var journal = Rows(
            "SELECT g.AutoIdx, g.Reference, g.AccountLink, g.Debit, g.Credit, t.Code FROM PostGL g JOIN TrCodes t ON t.idTrCodes = g.TrCodeID WHERE g.Reference LIKE @r ORDER BY g.AutoIdx",
            ("@r", "ST-9001-%"));
        Assert.Equal(4, journal.Count);
        Assert.All(journal, r => Assert.Equal("JNL", Convert.ToString(r["Code"])));
        Assert.Equal(new[] { "ST-9001-1:1:1000:0", "ST-9001-1:4:0:1000", "ST-9001-2:4:25:0", "ST-9001-2:1:0:25" },
            journal.Select(r => $"{r["Reference"]}:{r["AccountLink"]}:{Convert.ToDecimal(r["Debit"]):0.##}:{Convert.ToDecimal(r["Credit"]):0.##}"));
        Assert.Equal(Convert.ToString(journal[0]["AutoIdx"]), legs[0].GetProperty("glTransactionId").GetString());

        // The recovery read finds a posted leg, and a second post of the same journal posts nothing.
        var leg = await Send(cfg, HttpMethod.Get, "/settlements/legs/ST-9001-2?currency=ZAR");
        Assert.Equal(HttpStatusCode.OK, leg.Status);
        var again = await Send(cfg, HttpMethod.Post, "/settlements", Settlement("ST-9001"));
        Assert.All(again.Body.GetProperty("legs").EnumerateArray(), l => Assert.True(l.GetProperty("alreadyPosted").GetBoolean()));
        Assert.Equal(4, Rows("SELECT AutoIdx FROM PostGL WHERE Reference LIKE @r", ("@r", "ST-9001-%")).Count);
    }

    [Fact]
    public async Task Behind_the_licence_gate_a_foreign_currency_customer_is_resolved_in_its_own_currency()
    {
        var cfg = Config(string.Empty, string.Empty);
        await StartBehindTheLicenceGate(cfg);

        // SCH003 keeps its account in USD (Client.iCurrencyID 1), so a rand receipt is refused as another currency.
        var dryRun = await Send(cfg, HttpMethod.Post, "/dry-run", new { accountNumber = "SCH003", amount = 100m, currency = "ZAR" });
        Assert.Equal(HttpStatusCode.OK, dryRun.Status);
        Assert.False(dryRun.Body.GetProperty("wouldPost").GetBoolean());
        Assert.Contains("customer account's currency 'USD'", dryRun.Body.GetProperty("failureReason").GetString());

        // A customer whose currency code cannot be read is refused, not taken as a home-currency account.
        Execute("INSERT INTO Client (Account, Name, BFOpenType, iCurrencyID) VALUES (N'SCH009', N'Unread Currency Trust', 0, 9)");
        var unread = await Send(cfg, HttpMethod.Post, "/dry-run", new { accountNumber = "SCH009", amount = 100m, currency = "ZAR" });
        Assert.False(unread.Body.GetProperty("wouldPost").GetBoolean(), unread.Body.ToString());
        Assert.Contains("CurrencyLink=9", unread.Body.GetProperty("failureReason").GetString());
    }

    [Fact]
    public async Task Behind_the_licence_gate_a_receipt_posts_on_the_date_of_its_own_offset()
    {
        var cfg = Config(string.Empty, string.Empty);
        await StartBehindTheLicenceGate(cfg);

        // 00:30 at +02:00 is still 30 November in UTC; the receipt belongs to 1 December.
        var receipt = await Send(cfg, HttpMethod.Post, "/transactions", new
        {
            unipayPaymentId = "UP-9101", transactionId = "UP-9101", accountNumber = "SCH001", amount = 100m, currency = "ZAR",
            transactionDate = new DateTimeOffset(2026, 12, 1, 0, 30, 0, TimeSpan.FromHours(2)),
        });
        Assert.True(receipt.Status < HttpStatusCode.BadRequest, receipt.Body.ToString());

        var posted = Rows("SELECT TxDate FROM PostAR WHERE Reference = @r", ("@r", "UP-9101")).Single();
        Assert.Equal(new DateTime(2026, 12, 1), Convert.ToDateTime(posted["TxDate"]).Date);
    }

    [Fact]
    public async Task Behind_the_licence_gate_a_currency_with_no_rate_on_or_before_the_date_is_refused_and_never_taken_at_1_to_1()
    {
        // EUR is defined with no rates at all, CHF with one rate; a customer keeps its account in each.
        Execute("INSERT INTO Currency (CurrencyCode, cCurrencySymbol) VALUES (N'EUR', N'E'), (N'CHF', N'F')");
        Execute("INSERT INTO CurrencyHist (iCurrencyID, dRateDate, fBuyRate, fSellRate, CurrencyHist_iBranchID) VALUES (4, '2026-01-01', 20.5, 20.5, 0)");
        Execute("INSERT INTO Client (Account, Name, BFOpenType, iCurrencyID) VALUES (N'EUR001', N'Euro Trust', 0, 3), (N'CHF001', N'Swiss Trust', 0, 4)");
        var cfg = Config(string.Empty, string.Empty);
        cfg.Pastel.CurrencySymbolMap["E"] = "EUR";
        cfg.Pastel.CurrencySymbolMap["F"] = "CHF";
        await StartBehindTheLicenceGate(cfg);

        object Receipt(string paymentId, string account, string currency) => new
        {
            unipayPaymentId = paymentId, transactionId = paymentId, accountNumber = account, amount = 100m, currency,
            transactionDate = new DateTimeOffset(2026, 12, 1, 10, 0, 0, TimeSpan.Zero),
        };
        var refused = await Send(cfg, HttpMethod.Post, "/transactions", Receipt("UP-9201", "EUR001", "EUR"));
        Assert.Equal("Sage.RateMissing", refused.Body.GetProperty("type").GetString());
        Assert.Empty(Rows("SELECT AutoIdx FROM PostAR WHERE Reference = @r", ("@r", "UP-9201")));

        var posted = await Send(cfg, HttpMethod.Post, "/transactions", Receipt("UP-9202", "CHF001", "CHF"));
        Assert.True(posted.Status < HttpStatusCode.BadRequest, posted.Body.ToString());
        var row = Rows("SELECT Credit, fForeignCredit FROM PostAR WHERE Reference = @r", ("@r", "UP-9202")).Single();
        Assert.Equal(100m, Convert.ToDecimal(row["fForeignCredit"]));
        Assert.Equal(2050m, Convert.ToDecimal(row["Credit"]));

        var dryRun = await Send(cfg, HttpMethod.Post, "/dry-run", new { accountNumber = "EUR001", amount = 100m, currency = "EUR" });
        Assert.False(dryRun.Body.GetProperty("wouldPost").GetBoolean());
        Assert.Contains("no 'EUR' rate", dryRun.Body.GetProperty("failureReason").GetString());

        var rates = await Send(cfg, HttpMethod.Get, "/currency-rates");
        var listed = rates.Body.GetProperty("rates").EnumerateArray().Select(r => r.GetProperty("currencyCode").GetString()).ToList();
        Assert.Contains("CHF", listed);
        Assert.DoesNotContain("EUR", listed);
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
