using System.Text.Json.Nodes;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Spectre.Console;
using static System.FormattableString;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// Asks the running service to rehearse a receipt — and prints the answer where
/// the operator can read it, because a failure an operator has to fish out of a
/// log file is a failure that never gets fixed.
///
/// Optional, and deliberately not a <see cref="ReceiptSmokePhase"/> variant: a
/// smoke proves the machinery POSTs, this proves the configuration would, and
/// telling those two apart at a glance is the whole point of the feature.
/// </summary>
public sealed class DryRunPhase : IPhase
{
    public string Id => "dry-run";
    public string Title => "11. Dry run";
    public PhaseGate Gate => PhaseGate.Soft;

    public bool RequiresRunningBridge => true;

    /// <summary>
    /// Every early return below ends the phase with a skip or a warning, never a failure, so a
    /// bridge that cannot rehearse never blocks the rest of the wizard.
    /// </summary>
    public PhaseResult Run(WizardState state)
    {
        if (!state.Prompt.Confirm("dryrun.enabled", "Rehearse a receipt now? (nothing is posted)", true))
            return PhaseResult.Skip("No rehearsal — configuration is unverified against a real account.");

        string account = state.Prompt.Text("dryrun.account",
            "  A real customer account to rehearse against:",
            state.DryRunAccount, allowEmpty: false).Trim();
        if (account.Length == 0)
            return PhaseResult.Skip("No account given, so there was nothing to resolve. The configuration is written but unproven against a real customer.");

        // Unparseable, zero or negative input falls back to 10.00; InvariantCulture means "10,50"
        // is not read as ten and a half, so a comma-decimal entry may be taken whole or rejected
        // rather than converted.
        decimal amount;
        if (!decimal.TryParse(state.Prompt.Text("dryrun.amount", "  Amount to rehearse:", "10.00", false),
                System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out amount)
            || amount <= 0m)
        {
            amount = 10.00m;
        }

        // Stored only after the account is known to be non-empty, so a later run suggests the last
        // real answer as its default.
        state.DryRunAccount = account;
        state.DryRunAmount = amount;

        // The operator's own account is always the first target, which is what makes the first
        // reply the "primary" run.
        var targets = BuildTargets(state, account);

        using BridgeClient client = new(state.BridgeBaseUrl, state.BridgeSharedSecret);

        var runs = new JsonArray();
        var notPosting = new List<string>();
        JsonNode? primary = null;

        foreach (var target in targets)
        {
            BridgeCall call = client.PostJson("/dry-run", new { accountNumber = target.Account, amount, currency = state.Settings.DefaultHomeCurrency });

            // One unreachable or refused call abandons the whole loop, so results from funds
            // already rehearsed are neither shown nor written.
            if (!call.Ok)
            {
                // 404 here does not mean the service is down — it is narrower and more
                // useful than that: a bridge old enough to refuse /dry-run has no way of
                // telling you which step failed, which is the whole point of running it.
                string why = call.Reached && call.StatusCode == 404
                    ? "the running bridge has no /dry-run route, so it predates this feature"
                    : call.Describe();
                return PhaseResult.Warn(
                    $"The rehearsal could not be run ({why}).",
                    "Upgrade the bridge to a build that serves POST /dry-run, or check the shared secret matches the one in bridge-config.json.");
            }

            JsonNode? body = call.Json;
            // Only the first non-null body becomes primary; later funds never replace it.
            primary ??= body;

            // Name the fund on its own rather than relying on it being embedded in the
            // account, which it need not be — the whole point of iterating funds is that
            // several of them have their own hyphen-joined account prefix.
            if (body is JsonObject obj)
            {
                obj["fund"] = target.Fund;
                obj["accountNumber"] = target.Account;
                // Re-parsed from text because a node already owned by the response cannot be added
                // to a second parent; only object bodies are collected, so a non-object reply
                // still counts as refused but gets no row.
                runs.Add(JsonNode.Parse(obj.ToJsonString())!);
            }

            // A missing or false wouldPost counts as refused, so an empty or malformed body can
            // never pass.
            if (body?["wouldPost"]?.GetValue<bool>() != true)
                notPosting.Add($"{target.Fund} ({target.Account}): {body?["failureReason"]?.GetValue<string>()}");
        }

        ShowSteps(state, primary);
        ShowFunds(state, runs);

        // Runs before the verdict is chosen so the artefact paths it adds appear in both the pass
        // and the warning details.
        WriteArtefacts(state, primary, runs);

        if (notPosting.Count == 0)
        {
            PhaseResult pass = PhaseResult.Pass(targets.Count == 1
                ? $"A receipt for '{account}' would post. Nothing was written."
                : $"All {targets.Count} funds would post. Nothing was written.");

            foreach (var target in targets)
                pass.Details.Add(Invariant($"{target.Fund,-6} {target.Account}"));
            foreach (string path in state.ArtefactPaths)
                pass.Details.Add("artefact    " + path);

            return pass;
        }

        // With three funds and one refusal this reads "2 of 3 funds would post; 1 would not."
        PhaseResult warn = PhaseResult.Warn(
            notPosting.Count == targets.Count
                ? targets.Count == 1 ? $"A receipt for '{account}' would NOT post." : "No fund would post."
                : Invariant($"{targets.Count - notPosting.Count} of {targets.Count} funds would post; {notPosting.Count} would not."),
            targets.Count == 1
                ? "The failing step above names what to fix. Re-run this tool after correcting it."
                : "A transaction code carries ONE fund's accounts, so a configuration that works for some funds and not others needs a code or clearing account per fund — not a fix to the one you have.");
        warn.Details.AddRange(notPosting.Select(r => "refused     " + r));
        foreach (string path in state.ArtefactPaths)
            warn.Details.Add("artefact    " + path);
        return warn;
    }

    // ---------------------------------------------------------------------- //
    //  Which funds to rehearse against
    // ---------------------------------------------------------------------- //

    /// <summary>
    /// The fund the operator named (their fund, so their default account works), then
    /// every other fund in the chart with an account under it.
    ///
    /// This is the whole point of the fund-by-fund redesign: codes, currency symbols,
    /// clearing accounts and bank maps are all per fund, so a configuration can be right
    /// for one fund and silently wrong for another. One rehearsal does not prove that.
    ///
    /// Returns only the named fund's target when the chart names no other fund, or when
    /// the operator declines to rehearse the others.
    /// </summary>
    private static List<Target> BuildTargets(WizardState state, string account)
    {
        // Fund codes are compared case-insensitively below, so "abc-001" and fund "ABC" count as
        // the same fund and are not rehearsed twice.
        PastelSettings pastel = state.Settings;
        string fund = FundOf(account, pastel.FundCodeLength);
        var targets = new List<Target> { new(fund, account) };

        // Only funds with a control account and a sample account can be rehearsed; others are
        // dropped silently rather than reported.
        var others = SageDiscovery.ListFunds(pastel.SqlServer, state.DefaultCompany,
                pastel.IntegratedSecurity, pastel.SqlUser, pastel.SqlPassword,
                pastel.FundCodeLength)
            .Where(f => f.HasControlAccount)
            .Where(f => !string.Equals(f.Code, fund, StringComparison.OrdinalIgnoreCase))
            .Where(f => !string.IsNullOrEmpty(f.SampleAccount))
            .OrderBy(f => f.Code, StringComparer.OrdinalIgnoreCase)
            .ToList();

        if (others.Count == 0)
            return targets;

        string names = string.Join(", ", others.Select(f => f.Code));
        if (state.Prompt.Confirm("dryrun.allfunds",
                $"  {others.Count} other fund(s) found ({names}) — rehearse one account from each too?", true))
        {
            targets.AddRange(others.Select(f => new Target(f.Code, f.SampleAccount)));
        }

        return targets;
    }

    /// <summary>
    /// One row per fund when the rehearsal covered more than one.
    ///
    /// The per-fund picture is the whole reason for rehearsing more than one: it turns
    /// "it doesn't work" into "it works for some funds", which names the fix.
    /// </summary>
    private static void ShowFunds(WizardState state, JsonArray runs)
    {
        // A single run is already shown in full by the step table, so the per-fund table appears
        // only from two runs up.
        if (!state.Prompt.IsInteractive || runs.Count < 2) return;

        var table = new Table().Border(TableBorder.Rounded).Title("[bold]By fund — nothing is posted[/]");
        table.AddColumn(" ");
        table.AddColumn("Fund");
        table.AddColumn("Account");
        table.AddColumn("Verdict");

        foreach (JsonNode? run in runs)
        {
            bool ok = run?["wouldPost"]?.GetValue<bool>() == true;
            table.AddRow(
                ok ? "[green]OK[/]" : "[red]NO[/]",
                Markup.Escape(run?["fund"]?.GetValue<string>() ?? "?"),
                Markup.Escape(run?["accountNumber"]?.GetValue<string>() ?? "?"),
                ok ? "[green]would post[/]" : Markup.Escape(run?["failureReason"]?.GetValue<string>() ?? "refused"));
        }

        AnsiConsole.Write(table);
    }

    private static void ShowSteps(WizardState state, JsonNode? body)
    {
        // Headless runs print nothing here; their outcome lives in the phase details and the
        // artefact files.
        if (!state.Prompt.IsInteractive || body is null) return;

        var table = new Table().Border(TableBorder.Rounded).Title("[bold]Dry run — nothing is posted[/]");
        table.AddColumn(" ");
        table.AddColumn("Step");
        table.AddColumn("Detail");

        if (body["steps"] is JsonArray steps)
        {
            foreach (JsonNode? step in steps)
            {
                bool ok = step?["ok"]?.GetValue<bool>() == true;
                table.AddRow(
                    ok ? "[green]✔[/]" : "[red]✖[/]",
                    Markup.Escape(step?["name"]?.GetValue<string>() ?? ""),
                    Markup.Escape(step?["detail"]?.GetValue<string>() ?? ""));
            }
        }

        AnsiConsole.Write(table);

        string? company = body["companyDatabase"]?.GetValue<string>();
        string? evo = body["evolutionVersion"]?.GetValue<string>();
        AnsiConsole.MarkupLine($"  [grey]company {Markup.Escape(company ?? "?")} · Evolution {Markup.Escape(evo ?? "?")}[/]");
    }

    /// <summary>
    /// Written regardless of which way the rehearsal went, and reported by path —
    /// which file the operator looks at depends on what they are about to tell us.
    /// </summary>
    private void WriteArtefacts(WizardState state, JsonNode? primary, JsonArray runs)
    {
        // Local time to the second, so two runs within the same second share a stamp.
        string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss");
        // A failure to write the files is reported but never changes the verdict, which is decided
        // on the rehearsal alone.
        try
        {
            var bundle = new JsonObject
            {
                // The first fund's run, at the top level, because that is the answer
                // the people who reach for this file first are asking; the complete
                // set is still all in it, keyed by fund, for the company that wants it.
                ["primary"] = primary is null ? null : JsonNode.Parse(primary.ToJsonString())!,
                ["byFund"] = JsonNode.Parse(runs.ToJsonString())!,
            };
            state.ArtefactPaths.AddRange(DryRunArtefact.Write(state, bundle, stamp, Secrets(state)));
        }
        catch (Exception e)
        {
            if (state.Prompt.IsInteractive)
                AnsiConsole.MarkupLine($"  [yellow]Could not write the diagnostic files:[/] {Markup.Escape(e.Message.Split('\n')[0])}");
        }
    }

    /// <summary>
    /// The first <paramref name="length"/> characters (the configured fund code length), which
    /// is what Pastel's fund code is — the leading segment of a hyphen-joined account, or the
    /// whole account for a company that doesn't use that convention or turns funds off.
    /// </summary>
    private static string FundOf(string account, int length) =>
        string.IsNullOrEmpty(account)
            ? string.Empty
            : (length <= 0 || account.Length <= length ? account : account.Substring(0, length)).ToUpperInvariant();

    /// <summary>The same redaction set the config artefacts use, so a live config cannot leak through the JSON.</summary>
    private static IEnumerable<string> Secrets(WizardState state) =>
        [state.Settings.SqlPassword, state.Settings.SdkLicenceKey1, state.Settings.SdkLicenceKey2,
         state.Settings.EvolutionPassword, state.BridgeSharedSecret];

    /// <summary>One chart target: a fund and a real account under it to rehearse against.</summary>
    private sealed record Target(string Fund, string Account);
}
