using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text.Json.Nodes;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// Proof, rather than configuration: after the service restarts, asks the bridge itself.
///
/// <c>/healthz</c> is the bridge's own account of whether SQL reaches and the SDK licence
/// is valid for it, together with the currency mode it bound at startup.
/// </summary>
public sealed class SdkVerificationPhase : IPhase
{
    // Service start is not bridge ready, so the health check is retried with growing
    // delays.
    private static readonly TimeSpan[] Backoff =
    {
        TimeSpan.FromSeconds(2),
        TimeSpan.FromSeconds(3),
        TimeSpan.FromSeconds(5),
        TimeSpan.FromSeconds(5),
        TimeSpan.FromSeconds(10),
    };

    public string Id => "verify-sdk";

    public string Title => "10. Verify against the running bridge";

    public PhaseGate Gate => PhaseGate.Soft;

    public bool RequiresRunningBridge => true;

    /// <inheritdoc />
    public PhaseResult Run(WizardState state)
    {
        // The client is disposed when Run returns, on every path.
        using var bridge = new BridgeClient(state.BridgeBaseUrl, state.BridgeSharedSecret);

        // attempts counts every call to /healthz, including the final one after the backoff runs
        // out.
        var health = WaitForHealth(bridge, out var attempts);
        if (!health.Reached)
        {
            return PhaseResult.Fail(
                $"The bridge did not answer on {state.BridgeBaseUrl} ({health.Describe()}).",
                "The configuration is written. Check Event Viewer → Application for a startup failure " +
                "— a bad SQL credential or an unusable shared secret stops the listener before it opens.");
        }

        var body = health.Json;
        // A missing or null field reads as false or "unknown", so a bridge that omits a flag is
        // treated as failing that check.
        var sqlReachable = body?["sqlReachable"]?.GetValue<bool>() ?? false;
        var licenceValid = body?["sdkLicenceValid"]?.GetValue<bool>() ?? false;
        var status = body?["status"]?.GetValue<string>() ?? "unknown";
        var boundMode = body?["currencyMode"]?.GetValue<string>() ?? string.Empty;
        var boundHome = body?["homeCurrency"]?.GetValue<string>() ?? string.Empty;

        var details = new List<string>
        {
            $"health      {status} after {attempts} attempt(s)",
            $"sql         {(sqlReachable ? "reachable" : "NOT reachable")}",
            $"licence     {(licenceValid ? "valid" : "not valid")}",
            $"mode        {boundMode}, home {boundHome}",
        };

        // The strongest check available: what the bridge actually bound at startup, against
        // what this run wrote. In the mismatch case the config file and the running process
        // disagree.
        var modeMismatch = !string.IsNullOrEmpty(boundMode)
                           && !string.Equals(boundMode, state.Settings.CurrencyMode, StringComparison.OrdinalIgnoreCase);
        // An empty bound mode is never a mismatch. A bridge that does not report its mode is given
        // the benefit of the doubt.
        if (modeMismatch)
        {
            details.Add($"MISMATCH    declared '{state.Settings.CurrencyMode}' but the bridge bound '{boundMode}'");
        }

        // Rate coverage, asked of the running bridge. A missing non-home rate means receipts
        // in that currency are refused, so it is worth confirming here.
        details.AddRange(CheckRates(bridge, state));

        // Only the first problem, in the order SQL, licence, then mode, becomes the summary. The
        // details still carry every line.
        if (!sqlReachable)
        {
            return Warned(
                "The bridge is running but cannot reach SQL — reads and posting are both broken.",
                "Check Pastel.SqlServer and the SQL credentials; the service account may differ from the " +
                "account this tool tested with.",
                details);
        }

        if (!licenceValid)
        {
            // Whether the bridge is "unlicensed as configured" is judged only by the first key
            // being blank.
            var notLicensed = string.IsNullOrWhiteSpace(state.Settings.SdkLicenceKey1);
            return Warned(
                notLicensed ? "The bridge is reading fine and is unlicensed, as configured." : "Licence keys were entered but the SDK did not accept them.",
                notLicensed
                    ? "Statements and billing periods work; posting payments will not. Re-run with keys when needed."
                    : "Re-check the serial and auth key, and that the common database is the right one — " +
                      "SetLicense reads its licence tables from there, so a wrong common database fails the " +
                      "same way a wrong key does.",
                details);
        }

        if (modeMismatch)
        {
            return Warned(
                "The bridge is healthy, but it bound a different currency mode than was declared.",
                "Re-check Pastel.CurrencyMode in bridge-config.json — a startup refusal or an older key may be overriding this run's answer.",
                details);
        }

        var result = PhaseResult.Pass("The bridge is healthy: SQL reachable, SDK licensed.");
        result.Details.AddRange(details);
        return result;
    }

    private static IEnumerable<string> CheckRates(BridgeClient bridge, WizardState state)
    {
        // Only when there is something to cover: with no non-home currency there are no
        // rates to check.
        if (state.Currencies.Where(c => !c.IsHome).ToList() is not { Count: > 0 })
        {
            yield break;
        }

        var response = bridge.Get("/currency-rates", authenticated: true);
        if (!response.Ok)
        {
            // A failed read is reported as unknown coverage, and state.Currencies is left
            // unchanged.
            yield return $"rates       could not be read ({response.Describe()}) — coverage is unknown, not absent";
            yield break;
        }

        // The running bridge's published set, from its own envelope.
        var published = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        if (response.Json?["rates"] is JsonArray rates)
        {
            foreach (var row in rates)
            {
                var code = row?["currencyCode"]?.GetValue<string>();
                if (!string.IsNullOrWhiteSpace(code))
                {
                    published.Add(code.Trim());
                }
            }
        }

        // This replaces the wizard's currency list, so later phases see RateOnDate as observed
        // here. The home currency keeps its value, and presence of a code in the published set is
        // all that counts as coverage.
        var refreshed = state.Currencies
            .Select(c => c.IsHome ? c : c with { RateOnDate = published.Contains(c.IsoCode) })
            .ToList();
        state.Currencies.Clear();
        state.Currencies.AddRange(refreshed);

        foreach (var currency in refreshed.Where(c => !c.IsHome))
        {
            yield return currency.RateOnDate == true
                ? $"rate {currency.IsoCode,-6} captured for today"
                : $"rate {currency.IsoCode,-6} MISSING — every {currency.IsoCode} receipt is refused until the council captures one";
        }
    }

    /// <summary>
    /// At most six calls: five with a pause after each failure (25 seconds of sleep in all), then
    /// one last call whose result is returned whether it reached the bridge or not.
    /// </summary>
    private static BridgeCall WaitForHealth(BridgeClient bridge, out int attempts)
    {
        attempts = 0;
        var last = new BridgeCall { TransportError = "not attempted" };

        foreach (var delay in Backoff)
        {
            attempts++;
            last = bridge.Get("/healthz", authenticated: false);
            if (last.Reached)
            {
                return last;
            }

            // The pause follows the fifth failure too, so the final call gets the 10-second wait
            // before it.
            Thread.Sleep(delay);
        }

        attempts++;
        return bridge.Get("/healthz", authenticated: false);
    }

    private static PhaseResult Warned(string summary, string remedy, IEnumerable<string> details)
    {
        var r = PhaseResult.Warn(summary, remedy);
        r.Details.AddRange(details);
        return r;
    }
}
