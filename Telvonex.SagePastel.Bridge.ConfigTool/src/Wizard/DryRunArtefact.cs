/*
 * Writes two diagnostics files for a dry run into the machine-wide diagnostics folder: a JSON
 * record and a plain-text transcript, both named with the caller's timestamp. In the configuration
 * copy, each key listed in RedactedKeys has its value replaced. Scrub then replaces any remaining
 * occurrence of a secret value in the finished text. The JSON copy is also scrubbed of each
 * secret's JSON-escaped form, because serialisation can escape characters such as quotes or
 * backslashes.
 */
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// The dry-run's diagnostic output: a JSON record of the run and a readable transcript.
///
/// Configured secret values are redacted from the configuration block, and every known secret
/// value is scrubbed from both copies before they are written (see <see cref="Scrub"/>).
/// </summary>
public static class DryRunArtefact
{
    private const string Redacted = "***redacted***";

    /// <summary>The diagnostics folder under the machine-wide application data folder.</summary>
    public static string Directory => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "Telvonex Solutions", "PastelBridge", "diagnostics");

    /// <summary>
    /// Writes the artefact and the transcript; returns the paths written.
    /// <paramref name="secrets"/> are scrubbed from <b>both</b> copies wherever they occur.
    /// </summary>
    public static IReadOnlyList<string> Write(
        WizardState state,
        JsonNode dryRun,
        string timestamp,
        IEnumerable<string> secrets)
    {
        // The name is fully qualified because this class's own Directory property hides
        // System.IO.Directory. CreateDirectory does nothing when the folder already exists.
        System.IO.Directory.CreateDirectory(Directory);

        // Values shorter than four characters are dropped from scrubbing. A value such as "abc"
        // would otherwise be replaced everywhere it appears in unrelated text.
        var scrubbedSecrets = secrets
            .Where(s => !string.IsNullOrWhiteSpace(s) && s.Length >= 4)   // blanks and very short values are not scrubbed
            .Distinct(StringComparer.Ordinal)
            .ToList();

        var jsonPath = Path.Combine(Directory, $"dry-run-{timestamp}.json");
        var txtPath = Path.Combine(Directory, $"dry-run-{timestamp}.txt");

        var record = BuildJson(state, dryRun);
        // Serialize(s)[1..^1] strips the surrounding quotes, leaving the escaped form. For
        // example, a secret p\ss serialises to "p\\ss" and is scrubbed as p\\ss, which is how it
        // appears in the indented JSON.
        File.WriteAllText(jsonPath, Scrub(record.ToJsonString(new JsonSerializerOptions { WriteIndented = true }),
            scrubbedSecrets.Concat(scrubbedSecrets.Select(s => JsonSerializer.Serialize(s)[1..^1]))), System.Text.Encoding.UTF8);
        // The transcript is not JSON, so only the plain secret values are scrubbed from it.
        File.WriteAllText(txtPath, Scrub(BuildTranscript(state, dryRun), scrubbedSecrets), System.Text.Encoding.UTF8);

        return new[] { jsonPath, txtPath };
    }

    // ------------------------------------------------------------------ JSON

    private static JsonObject BuildJson(WizardState state, JsonNode dryRun)
    {
        // Configuration as written, minus secret VALUES.
        var config = state.Root["Pastel"] as JsonObject;
        // A JsonNode can have only one parent, so values under keys that are not redacted are
        // deep-copied by reparsing. A blank secret shows "(not set)", so the record still tells
        // whether it was configured.
        var redactedConfig = new JsonObject();
        if (config != null)
        {
            foreach (var item in config)
                redactedConfig[item.Key] = RedactedKeys.Contains(item.Key)
                    ? JsonValue.Create(Blank(item.Value) ? "(not set)" : Redacted)
                    : item.Value == null ? null : JsonNode.Parse(item.Value.ToJsonString());
        }

        var phases = new JsonArray();
        // Phases are written in the enumeration order of state.Results, one object each, with
        // details copied into an array of strings.
        foreach (var phase in state.Results)
        {
            var result = phase.Value;
            phases.Add(new JsonObject
            {
                ["phase"] = phase.Key,
                ["outcome"] = result.Outcome.ToString(),
                ["summary"] = result.Summary,
                ["remedy"] = result.Remedy,
                ["details"] = new JsonArray(result.Details.Select(d => (JsonNode)JsonValue.Create(d)!).ToArray()),
            });
        }

        var currencies = new JsonArray();
        foreach (var c in state.Currencies)
        {
            currencies.Add(new JsonObject
            {
                ["currency"] = c.IsoCode,
                ["sageSymbol"] = c.SageSymbol,
                ["isHome"] = c.IsHome,
                ["customerAccounts"] = c.CustomerAccounts,
                ["rateToday"] = c.RateOnDate,
                ["clearingAccount"] = c.ClearingAccount,
                ["ready"] = c.IsReady,
            });
        }

        // The dry-run reply is deep-copied by reparsing, for the same single-parent reason; a null
        // reply is written as a JSON null.
        return new JsonObject
        {
            ["tool"] = "Telvonex.SagePastel.Bridge.ConfigTool",
            ["toolVersion"] = ToolVersion.Current,
            ["generatedLocal"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zzz"),
            ["machine"] = Environment.MachineName,
            ["configPath"] = state.ConfigPath,
            ["bridgeUrl"] = state.BridgeBaseUrl,
            ["configuration"] = redactedConfig,
            ["phases"] = phases,
            ["currencies"] = currencies,
            ["dryRun"] = dryRun == null ? null : JsonNode.Parse(dryRun.ToJsonString()),
        };
    }

    // ------------------------------------------------------------ transcript

    private static string BuildTranscript(WizardState state, JsonNode dryRun)
    {
        var t = new System.Text.StringBuilder();

        t.AppendLine("Telvonex Sage Pastel Bridge — configuration run");
        t.AppendLine("  tool      " + ToolVersion.Current);
        t.AppendLine("  machine   " + Environment.MachineName);
        t.AppendLine($"  when      {DateTime.Now:yyyy-MM-dd HH:mm:ss zzz}");
        t.AppendLine("  config    " + state.ConfigPath);
        t.AppendLine("  bridge    " + state.BridgeBaseUrl);
        t.AppendLine();
        t.AppendLine("PHASES");
        foreach (var phase in state.Results)
        {
            var result = phase.Value;
            // The outcome is left-aligned in nine characters so that the phase names and summaries
            // line up in a column.
            t.AppendLine($"  [{result.Outcome,-9}] {phase.Key} — {result.Summary}");
            foreach (var d in result.Details) t.AppendLine("                " + d);
            if (!string.IsNullOrWhiteSpace(result.Remedy)) t.AppendLine("                → " + result.Remedy);
        }

        if (state.Currencies.Count > 0)
        {
            t.AppendLine();
            t.AppendLine("CURRENCIES");
            foreach (var c in state.Currencies)
            {
                // The home currency has no rate. Otherwise RateOnDate gives three texts: true
                // means a rate exists today, false means receipts are refused, and null means the
                // rate is unknown.
                var rate = c.IsHome ? "n/a (home)"
                    : c.RateOnDate is { } onDate ? (onDate ? "rate today" : "NO RATE TODAY — receipts refused")
                    : "rate unknown";
                var clearing = string.IsNullOrWhiteSpace(c.ClearingAccount) ? "no clearing account" : c.ClearingAccount;
                // The account count is right-aligned in eight characters with group separators;
                // for example, 12345 is shown as 12,345, padded on the left.
                t.AppendLine($"  {c.IsoCode,-6} {c.CustomerAccounts,8:N0} accounts   {rate,-34} {clearing}");
            }
        }

        if (dryRun != null)
        {
            t.AppendLine();
            t.AppendLine("DRY RUN");
            // DryRunPhase nests the first fund's reply under "primary" and every fund's under "byFund".
            var primary = dryRun["primary"];
            t.AppendLine("  account   " + state.DryRunAccount);
            t.AppendLine($"  amount    {state.DryRunAmount}");
            t.AppendLine("  company   " + primary?["companyDatabase"]?.GetValue<string>());
            t.AppendLine("  evolution " + primary?["evolutionVersion"]?.GetValue<string>());
            t.AppendLine();

            // Steps are listed only when primary holds a steps array. A step with no "ok" field is
            // printed as FAIL.
            if (primary?["steps"] is JsonArray steps)
            {
                foreach (var step in steps)
                {
                    var ok = step?["ok"]?.GetValue<bool>() ?? false;
                    t.AppendLine($"  {(ok ? "OK  " : "FAIL")}  {step?["name"]?.GetValue<string>(),-18} " + step?["detail"]?.GetValue<string>());
                }
            }

            // A missing wouldPost is read as false, so the transcript then reports that no receipt
            // would post.
            var wouldPost = primary?["wouldPost"]?.GetValue<bool>() ?? false;
            t.AppendLine();
            t.AppendLine(wouldPost
                ? "  RESULT  a receipt would post. Nothing was written."
                : "  RESULT  a receipt would NOT post: " + primary?["failureReason"]?.GetValue<string>());
        }

        return t.ToString();
    }

    // ---------------------------------------------------------------- parts

    private static readonly HashSet<string> RedactedKeys = new(StringComparer.OrdinalIgnoreCase)
    {
        "SqlPassword", "SdkLicenceKey1", "SdkLicenceKey2", "EvolutionPassword", "SharedSecret",
    };

    /// <summary>
    /// Replaces every occurrence of each secret's value with <see cref="Redacted"/>.
    /// </summary>
    private static string Scrub(string text, IEnumerable<string> secrets)
    {
        // Each secret is replaced in turn with an ordinal, case-sensitive match.
        foreach (var secret in secrets)
            text = text.Replace(secret, Redacted);
        return text;
    }

    /// <summary>
    /// Blank is true only for null or an empty string. A non-string value, such as a number, counts
    /// as set and is redacted.
    /// </summary>
    private static bool Blank(JsonNode? node) =>
        node is null || (node is JsonValue v && v.TryGetValue<string>(out var s) && string.IsNullOrEmpty(s));
}
