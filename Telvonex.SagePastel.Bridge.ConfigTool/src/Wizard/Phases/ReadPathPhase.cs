/*
 * Calls the bridge's /version and /billing-periods endpoints with the shared secret held in wizard
 * state, and turns the outcomes into a pass or a warning. Each failed call adds one to a counter,
 * and any failure makes the result a warning. The report lines are echoed to the console only when
 * interactive, but are attached as details either way. Base URL and secret must already be in
 * state, as the preflight phase sets them.
 */
using Spectre.Console;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// Hits the live HTTP endpoints Telvonex Sync actually uses, with the secret the bridge now holds, and
/// reports whether the read path works.
/// </summary>
public sealed class ReadPathPhase : IPhase
{
    public string Id => "read-path";
    public string Title => "Read path";
    public PhaseGate Gate => PhaseGate.Soft;
    public bool RequiresRunningBridge => true;

    public PhaseResult Run(WizardState state)
    {
        using var client = new BridgeClient(state.BridgeBaseUrl, state.BridgeSharedSecret);

        // Every call below is authenticated, so with no secret nothing is requested and the phase
        // warns instead.
        if (string.IsNullOrEmpty(state.BridgeSharedSecret))
        {
            return PhaseResult.Warn(
                "No shared secret available, so the authenticated endpoints cannot be checked.",
                "The secret in bridge-config.json is missing or was encrypted on another machine. Re-run the full wizard to generate one, and set the same value on the Telvonex Sync side.");
        }

        var lines = new List<string>();
        var failures = 0;

        var version = client.Get("/version", authenticated: true);
        lines.Add(version.Ok ? "/version    " + Summarise(version.Json) : "/version    " + version.Describe());
        if (!version.Ok) failures++;

        // /billing-periods needs a currency. Test against the currencies the install is meant to
        // serve; if it does not know any yet, at least confirm the endpoint authenticates.
        var currencies = state.Settings.CurrencyMap.Keys.ToList();
        // Example: an empty currency map with home currency USD gives one call,
        // /billing-periods?currency=USD.
        if (currencies.Count == 0 && !string.IsNullOrWhiteSpace(state.Settings.DefaultHomeCurrency))
            currencies.Add(state.Settings.DefaultHomeCurrency);

        if (currencies.Count == 0)
        {
            // With no currency known, one unfiltered call still shows whether the endpoint
            // authenticates.
            var bare = client.Get("/billing-periods", authenticated: true);
            lines.Add("/billing-periods  " + (bare.Ok ? Count(bare.Json) : bare.Describe()));
            if (!bare.Ok) failures++;
        }
        else
        {
            foreach (var currency in currencies)
            {
                // Escaping keeps a currency code with reserved characters from breaking the query
                // string.
                var periods = client.Get($"/billing-periods?currency={Uri.EscapeDataString(currency)}", authenticated: true);
                lines.Add($"/billing-periods  {currency,-6} {(periods.Ok ? Count(periods.Json) : periods.Describe())}");
                if (!periods.Ok) failures++;
            }
        }

        if (state.Prompt.IsInteractive)
        {
            foreach (var line in lines)
                AnsiConsole.MarkupLine("  [grey]" + Markup.Escape(line) + "[/]");
        }

        if (failures == 0)
        {
            var pass = PhaseResult.Pass("The read path works — the bridge is reading live Sage.");
            pass.Details.AddRange(lines);
            return pass;
        }

        var warn = PhaseResult.Warn(
            $"{failures} read endpoint(s) did not answer.",
            "A 401 means the shared secret does not match the one Telvonex Sync holds. Anything else is usually the company " +
            "database routing — check Event Viewer → Application for the startup lines.");
        warn.Details.AddRange(lines);
        return warn;
    }

    private static string Summarise(System.Text.Json.Nodes.JsonNode? body) =>
        body is null ? "200" : "200 " + (body["bridgeVersion"]?.GetValue<string>() ?? body.ToJsonString());

    private static string Count(System.Text.Json.Nodes.JsonNode? body) =>
        body is System.Text.Json.Nodes.JsonArray arr ? $"200, {arr.Count} period(s)" : "200";
}
