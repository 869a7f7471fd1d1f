using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Spectre.Console;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// The single place the wizard's changes become visible as a whole.
///
/// What a human sees is the file that will be written — the same merge the write
/// applies, run over a copy — diffed against what is on disk now. This names every
/// change before anything is written.
/// </summary>
public sealed class ReviewPhase : IPhase
{
    public string Id => "review";

    public string Title => "8. Review";

    public PhaseGate Gate => PhaseGate.Hard;

    public bool RequiresRunningBridge => false;

    // A host's password is real configuration that lives here and nowhere else — but it
    // never belongs on a screen, in a transcript, or in a support bundle.
    private static readonly HashSet<string> Secret = new(StringComparer.OrdinalIgnoreCase)
    {
        "SqlPassword",
        "SdkLicenceKey1",
        "SdkLicenceKey2",
        "EvolutionPassword",
    };

    /// <summary>
    /// The funds map is shown one fund per line, not as a string.
    /// </summary>
    private const string FundsKey = "Funds";

    /// <inheritdoc />
    public PhaseResult Run(WizardState state)
    {
        // A missing Pastel section counts as an empty object, so every setting the merge adds is
        // listed as new rather than the phase failing.
        var before = state.Root["Pastel"] as JsonObject ?? new JsonObject();
        // A deep copy made by serialising and re-parsing, so the preview merge never alters
        // state.Root; the real write still starts from the untouched tree.
        var copy = JsonNode.Parse(state.Root.ToJsonString()) as JsonObject
                   ?? throw new InvalidOperationException("Could not copy the configuration for preview.");

        // The file as the write will leave it: the same merge, run over a copy, so that
        // only what will actually differ is called a change.
        BridgeConfigFile.ApplyInMemory(copy, state.Settings);
        var after = copy["Pastel"] as JsonObject ?? new JsonObject();

        // Changes that are already applied are not pending. Re-announcing a file
        // everything already agrees with is noise on a run that is re-checking a setup.
        var pending = Diff(before, after).ToList();

        // Even with nothing to write, the run can go on to restart and check. Declining here
        // cancels, and declining is not a failure.
        if (pending.Count == 0)
        {
            var kept = PhaseResult.Pass("No configuration changes — the file already says all this.");
            if (!state.Prompt.Confirm(
                    "review.confirm.nochange",
                    "Restart the service and run the checks anyway?",
                    defaultValue: true))
            {
                return PhaseResult.Cancel("Nothing to change and no restart requested.");
            }

            return kept;
        }

        // The table is drawn only for an interactive prompt, but the confirmation below is asked
        // either way.
        if (state.Prompt.IsInteractive)
        {
            var table = new Table()
                .Border(TableBorder.Rounded)
                .Title("[bold]Changes[/]");
            table.AddColumn("Setting");
            table.AddColumn("Was");
            table.AddColumn("Becomes");

            foreach (var change in pending)
            {
                table.AddRow(
                    Markup.Escape(change.Key),
                    Render(change.Key, change.Before),
                    Render(change.Key, change.After));
            }

            AnsiConsole.Write(table);
        }

        if (!state.Prompt.Confirm(
                "review.confirm",
                $"Write these {pending.Count} change(s)?",
                defaultValue: true))
        {
            return PhaseResult.Cancel("Cancelled at review — nothing was written.");
        }

        // Details go through Plain, not Render, so transcripts get no markup and secrets still
        // show only as (set) or (unset).
        var result = PhaseResult.Pass($"{pending.Count} change(s) approved.");
        result.Details.AddRange(pending.Select(
            c => $"{c.Key,-24} {Plain(c.Key, c.Before)} → {Plain(c.Key, c.After)}"));
        return result;
    }

    private static IEnumerable<Change> Diff(JsonObject before, JsonObject after)
    {
        // Keys are merged case-insensitively and sorted, so a key whose casing differs between the
        // file and the merge gives one row, and rows come in a stable order.
        foreach (var key in before.Select(kvp => kvp.Key)
                     .Union(after.Select(kvp => kvp.Key), StringComparer.OrdinalIgnoreCase)
                     .OrderBy(k => k, StringComparer.OrdinalIgnoreCase))
        {
            before.TryGetPropertyValue(key, out var was);
            after.TryGetPropertyValue(key, out var becomes);

            // Absent and empty-string are the same here, so a key that goes from missing to "" is
            // not reported as a change.
            if (IsBlank(was) && IsBlank(becomes))
            {
                continue;
            }

            // A fund map is shown one fund per line, not as one rewritten JSON blob.
            if (string.Equals(key, FundsKey, StringComparison.OrdinalIgnoreCase)
                && (was is JsonObject || becomes is JsonObject))
            {
                // Funds is split per fund only when either side is an object. A Funds value that
                // is a plain value on both sides falls through to the ordinary comparison.
                foreach (var change in DiffFunds(was as JsonObject, becomes as JsonObject))
                {
                    yield return change;
                }

                continue;
            }

            // Compare the serialised value, not the node.
            var wasText = was?.ToJsonString() ?? "null";
            var becomesText = becomes?.ToJsonString() ?? "null";

            // With a secret set on both sides, a changed value is deliberately not reported. Only
            // set versus unset is visible.
            if (IsSecret(key))
            {
                // Only a secret appearing or disappearing is reported; its value is never
                // printed.
                if (IsBlank(was) != IsBlank(becomes))
                {
                    yield return new Change(key, was, becomes);
                }

                continue;
            }

            if (!string.Equals(wasText, becomesText, StringComparison.Ordinal))
            {
                yield return new Change(key, was, becomes);
            }
        }
    }

    /// <summary>
    /// One row per fund in either map, showing only the ones that will be written
    /// differently.
    /// </summary>
    private static IEnumerable<Change> DiffFunds(JsonObject? before, JsonObject? after)
    {
        var sections = (before?.Select(kvp => kvp.Key) ?? Enumerable.Empty<string>())
            .Union(after?.Select(kvp => kvp.Key) ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase)
            .OrderBy(k => k, StringComparer.OrdinalIgnoreCase);

        foreach (var key in sections)
        {
            JsonNode? was = null;
            JsonNode? becomes = null;
            before?.TryGetPropertyValue(key, out was);
            after?.TryGetPropertyValue(key, out becomes);

            // Funds are compared by summary, so a change in a field the summary leaves out is not
            // listed as pending.
            var wasText = FundSummary(was);
            var becomesText = FundSummary(becomes);
            if (!string.Equals(wasText, becomesText, StringComparison.Ordinal))
            {
                yield return new Change($"{FundsKey}.{key}", was, becomes);
            }
        }
    }

    /// <summary>
    /// A fund rendered as its transaction codes and clearing accounts. A fund that has
    /// none of them says so.
    /// </summary>
    private static string FundSummary(JsonNode? node)
    {
        if (node is not JsonObject obj)
        {
            return "(unset)";
        }

        var parts = new List<string>();

        var header = obj["ReceiptTransactionCode"]?.GetValue<string>();
        if (!string.IsNullOrWhiteSpace(header))
        {
            parts.Add(header);
        }

        if (obj["ReceiptTransactionCodes"] is JsonObject txCodes)
        {
            parts.AddRange(txCodes
                .OrderBy(kvp => kvp.Key, StringComparer.OrdinalIgnoreCase)
                .Select(kvp => $"{kvp.Key}:{kvp.Value?.GetValue<string>() ?? "(none)"}"));
        }

        if (obj["ClearingGlAccounts"] is JsonObject accounts)
        {
            parts.AddRange(accounts
                .OrderBy(kvp => kvp.Key, StringComparer.OrdinalIgnoreCase)
                .Select(kvp => $"{kvp.Key}={kvp.Value?.GetValue<string>() ?? "(none)"}"));
        }

        return parts.Count == 0
            ? "(no accounts)"
            : string.Join(" ", parts);
    }

    private static string Render(string key, JsonNode? node)
    {
        var text = Plain(key, node);
        // A leading "(" marks placeholders such as (unset) or (set) and greys them. A real value
        // that begins with "(" is greyed too.
        return text.StartsWith("(") ? $"[grey]{Markup.Escape(text)}[/]" : Markup.Escape(text);
    }

    private static string Plain(string key, JsonNode? node)
    {
        // A per-fund line is rendered as its summary; `ToJsonString` on an object node
        // would print the whole map as escaped JSON inside a table cell.
        if (key.StartsWith($"{FundsKey}.", StringComparison.OrdinalIgnoreCase))
        {
            return FundSummary(node);
        }

        if (node is null)
        {
            return "(unset)";
        }

        // String values show without JSON quotes. Numbers, booleans and objects show as their JSON
        // text.
        var text = node is JsonValue v && v.TryGetValue<string>(out var s)
            ? s
            : node.ToJsonString();

        if (string.IsNullOrEmpty(text))
        {
            return "(unset)";
        }

        // This check comes after the empty check, so a blank secret reads (unset) and only a
        // non-empty one reads (set).
        if (IsSecret(key))
        {
            return "(set)";
        }

        // Long values are cut to 48 characters plus an ellipsis. For example, a 60-character
        // connection string shows its first 48 characters and then "…".
        return text.Length > 48 ? text.Substring(0, 48) + "…" : text;
    }

    /// <summary>
    /// Whether a key holds a secret that must not be printed. Public so that other
    /// phases apply the same rule from one definition.
    /// </summary>
    public static bool IsSecret(string key) => Secret.Contains(key);

    /// <summary>
    /// Only null or an empty string counts as blank. A 0, false or empty object is a real value.
    /// </summary>
    private static bool IsBlank(JsonNode? node) =>
        node is null || (node is JsonValue v && v.TryGetValue<string>(out var s) && string.IsNullOrEmpty(s));

    private sealed record Change(string Key, JsonNode? Before, JsonNode? After);
}
