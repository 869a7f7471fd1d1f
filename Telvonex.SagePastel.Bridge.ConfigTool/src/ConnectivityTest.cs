/*
 * Reads the listen URL, encrypted shared secret and Pastel database names from a config JSON tree,
 * then sends GET requests to the bridge and prints one table row per request. Run builds the
 * request list and calls Get for each; Get adds the secret header when one is present, blocks on
 * the response and turns it into three markup cells. Exceptions become an error row, so a failed
 * request still appears in the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Spectre.Console;

namespace Telvonex.SagePastel.Bridge.ConfigTool;

/// <summary>Hits the bridge's own endpoints with the configured secret so an
/// admin can confirm the bridge is reachable and authenticating. Only reads —
/// no mutation of the bridge or Pastel.</summary>
public static class ConnectivityTest
{
    public static void Run(JsonObject root)
    {
        // The trailing slash is trimmed so paths like /healthz join with a single slash; the
        // default is used when Listen.Url is absent.
        string url = (root["Listen"]?["Url"]?.GetValue<string>() ?? "http://127.0.0.1:5710/").TrimEnd('/');
        var secret = DpapiSecret.Decrypt(root["Listen"]?["SharedSecret"]?.GetValue<string>() ?? string.Empty);

        // Each database key gets its own billing-periods check; with no keys, one unfiltered check
        // runs instead.
        var dbNames = (root["Pastel"]?["Databases"] as JsonObject)?
                .Select(kvp => kvp.Key).ToList() ?? new List<string>();

        AnsiConsole.MarkupLine($"Testing bridge at [green]{Markup.Escape(url)}[/]\n");

        var table = new Table().Border(TableBorder.Rounded);
        table.AddColumn("Check");
        table.AddColumn("Status");
        table.AddColumn("Detail");

        using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        // The health check is sent with a null secret, so it carries no secret header.
        table.AddRow(Get(http, $"{url}/healthz", null, "GET /healthz"));
        table.AddRow(Get(http, $"{url}/version", secret, "GET /version"));
        if (dbNames.Count == 0)
        {
            table.AddRow(Get(http, $"{url}/billing-periods", secret, "GET /billing-periods"));
        }
        else
        {
            foreach (var dbName in dbNames)
            {
                table.AddRow(Get(http, $"{url}/billing-periods?currency={Uri.EscapeDataString(dbName)}", secret,
                             $"GET /billing-periods ({dbName})"));
            }
        }

        AnsiConsole.Write(table);
        AnsiConsole.MarkupLine(string.IsNullOrEmpty(secret)
            ? "\n[yellow]No shared secret in config — authed checks will 401. Configure the bridge first.[/]"
            : "\n[grey]503/degraded on /healthz is expected without SDK licence keys; /billing-periods should still return data.[/]");
    }

    private static string[] Get(HttpClient http, string requestUrl, string? secret, string label)
    {
        try
        {
            using var req = new HttpRequestMessage(HttpMethod.Get, requestUrl);
            if (!string.IsNullOrEmpty(secret))
                req.Headers.Add("X-Bridge-Secret", secret);

            // .NET Framework 4.8 has no synchronous SendAsync — block on the task.
            var resp = http.SendAsync(req).GetAwaiter().GetResult();
            var body = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            var code = (int)resp.StatusCode;

            // Below 400 is green, 503 is yellow, and anything else is red; a 401 from a missing
            // secret shows red.
            string status = code < 400 ? "green" : (code == 503 ? "yellow" : "red");
            return new[] {
                label,
                $"[{status}]{code}[/]",
                Markup.Escape(Truncate(body, 80))
            };
        }
        catch (Exception ex)
        {
            // Only the first line of the exception message is kept, so the cell stays on one line.
            return new[] { label, "[red]error[/]", Markup.Escape(ex.Message.Split('\n')[0]) };
        }
    }

    /// <summary>
    /// A 100-character body becomes its first 80 characters plus an ellipsis.
    /// </summary>
    private static string Truncate(string s, int n) => s.Length <= n ? s : s.Substring(0, n) + "…";
}
