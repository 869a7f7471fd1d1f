/*
 * Reviews the default company's debtors ledger against the Pastel section of the loaded
 * configuration without writing anything. It reads a ledger snapshot, has LedgerFit judge whether
 * the effective matching mode suits it, and prints the document counts and verdict. It then lists
 * the receipt codes and their usage under the home currency code and passes them, with the trimmed
 * configured routes, to RouteReview. The findings are printed, and codes in use that no route
 * names are tabled as proposals. The tables are written whether or not the prompt is interactive.
 * The result is a warning when routing errors exist or the mode misfits, and a pass otherwise.
 */
namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Telvonex.SagePastel.Bridge.ConfigTool;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Spectre.Console;

/// <summary>
/// Counter routing and ledger fit, on one screen: how documents in the default company's ledger are
/// matched, whether the matching mode on file fits that ledger, and how the configured receipt routes
/// compare with the receipt codes actually in use. Nothing is changed.
/// </summary>
public sealed class CounterPhase : IPhase
{
    public string Id { get; } = "counter";
    public string Title { get; } = "Counter routing and ledger fit";
    public PhaseGate Gate { get; } = PhaseGate.Soft;
    public bool RequiresRunningBridge { get; } = false;

    /// <summary>
    /// Config keys match regardless of case, and enum values are read from their names rather than
    /// numbers.
    /// </summary>
    private static readonly JsonSerializerOptions ConfigJson = new()
    {
        PropertyNameCaseInsensitive = true,
        Converters = { new JsonStringEnumConverter() }
    };

    public PhaseResult Run(WizardState state)
    {
        var s = state.Settings;
        var db = state.DefaultCompany;
        // A missing Pastel section deserialises to a default PastelSection, so the checks below
        // still run against empty routes and default settings.
        var pastel = state.Root["Pastel"]?.Deserialize<BridgeConfig.PastelSection>(ConfigJson) ?? new BridgeConfig.PastelSection();
        // A blank home currency falls back to the literal "HOME". Any other value is trimmed and
        // upper-cased before it filters the receipt usage query.
        var home = string.IsNullOrWhiteSpace(pastel.HomeCurrencyCode) ? "HOME" : pastel.HomeCurrencyCode.Trim().ToUpperInvariant();

        var ledger = SageDiscovery.ReadLedgerSnapshot(s.SqlServer, db, s.IntegratedSecurity, s.SqlUser, s.SqlPassword);

        var mode = pastel.EffectiveMatchingMode;
        var fit = LedgerFit.Assess(mode, ledger.Bills, ledger.Receipts, ledger.Customers, ledger.BalanceForwardCustomers);

        var ledgerTable = new Table().Border(TableBorder.Rounded).Title($"[bold]Ledger in {Markup.Escape(db)}, last 12 months[/]");
        ledgerTable.AddColumn("");
        ledgerTable.AddColumn(new TableColumn("Documents").RightAligned());
        ledgerTable.AddColumn(new TableColumn("Settled").RightAligned());
        ledgerTable.AddColumn(new TableColumn("Part-matched").RightAligned());
        ledgerTable.AddColumn(new TableColumn("Unmatched").RightAligned());
        // Bills and receipts share one column layout, so each yields exactly one row.
        foreach (var (label, stats) in new[] { ("Bills", ledger.Bills), ("Receipts and credits", ledger.Receipts) })
        {
            ledgerTable.AddRow(label, $"{stats.Documents:N0}", $"{stats.Settled:N0}", $"{stats.PartMatched:N0}", $"{stats.Unmatched:N0}");
        }
        AnsiConsole.Write(ledgerTable);

        // How well the matching mode on file fits the ledger.
        string tone = fit.Verdict switch
        {
            FitVerdict.Fits => "green",
            FitVerdict.Advice => "yellow",
            _ => "red"
        };
        // Summary and detail are escaped because they can contain square brackets that Spectre
        // markup would otherwise parse.
        AnsiConsole.MarkupLine($"  [{tone}]{Markup.Escape(fit.Summary)}[/]");
        AnsiConsole.MarkupLine($"  [grey]{Markup.Escape(fit.Detail)}[/]");
        AnsiConsole.WriteLine();

        // The routes, code by code, against the ledger that is already there.
        var cashCodes = SageDiscovery.ListReceiptCodes(s.SqlServer, db, s.IntegratedSecurity, s.SqlUser, s.SqlPassword);
        var usages = SageDiscovery.ReadReceiptCodeUsage(s.SqlServer, db, s.IntegratedSecurity, s.SqlUser, s.SqlPassword, home);

        // The configured routes, trimmed, each with its position in the list.
        var configured = pastel.ReceiptRoutes.Select((r, i) => new ConfiguredRoute(i, Trimmed(r.Fund), Trimmed(r.Provider), Trimmed(r.Location), Trimmed(r.Currency).ToUpperInvariant(), Trimmed(r.TransactionCode))).ToList();
        // Review gets the trimmed values, with currency upper-cased, along with each route's list
        // index.
        var (findings, proposals) = RouteReview.Review(cashCodes, usages, configured);

        // Review still runs with no routes, so the codes already in use can still come back as
        // proposals.
        if (configured.Count == 0)
        {
            AnsiConsole.MarkupLine("  [grey]No Pastel.ReceiptRoutes configured: counter payments will be refused until routes exist.[/]");
        }

        foreach (var finding in findings)
        {
            // Any severity other than Warning or Error is shown grey.
            var severityTone = finding.Severity switch { RouteSeverity.Warning => "yellow", RouteSeverity.Error => "red", _ => "grey" };
            AnsiConsole.MarkupLine($"  [{severityTone}]{finding.Severity}[/] {Markup.Escape(finding.Message)}");
        }

        if (proposals.Count > 0)
        {
            var proposalTable = new Table().Border(TableBorder.Rounded).Title($"[bold]Receipt codes in use that no route names[/] [grey]({proposals.Count})[/]");
            proposalTable.AddColumn("Code");
            proposalTable.AddColumn("Fund (credit leg)");
            proposalTable.AddColumn("Currency (as used)");
            proposalTable.AddColumn("Collection account (debit leg)");
            proposalTable.AddColumn(new TableColumn("Receipts").RightAligned());
            proposalTable.AddColumn("Check");
            // Only the first 60 proposals are tabled, while the title shows the full count.
            foreach (var proposal in proposals.Take(60))
            {
                proposalTable.AddRow(
                    Markup.Escape(proposal.Code),
                    Markup.Escape(proposal.Fund),
                    Markup.Escape(proposal.Currency.Length == 0 ? "mixed" : proposal.Currency),
                    Markup.Escape(proposal.DebitLeg),
                    $"{proposal.RecentUse:N0}",
                    proposal.Caution is null ? "" : $"[yellow]{Markup.Escape(proposal.Caution)}[/]");
            }
            AnsiConsole.Write(proposalTable);
            AnsiConsole.MarkupLine("  [grey]A route needs the provider too (CASH, ECOCASH-M, CBZ-CARD…) — the ledger cannot say which; finance names it.[/]");
            AnsiConsole.MarkupLine("  [grey]Example row: { \"Fund\": \"HSE\", \"Provider\": \"CASH\", \"Currency\": \"USD\", \"TransactionCode\": \"HSE|CASH|USD\" }[/]");
        }

        var errors = findings.Count(f => f.Severity == RouteSeverity.Error);
        // Warnings alone leave the phase passing. Every non-error finding is counted as a warning
        // in the text, so 2 errors among 5 findings reads "2 routing error(s), 3 warning(s)". A
        // misfit puts the fit detail in the second argument; otherwise it tells the user to fix
        // the routes.
        return (errors > 0 || fit.Verdict == FitVerdict.Misfit
            ? PhaseResult.Warn($"{(fit.Verdict == FitVerdict.Misfit ? "Matching mode does not fit the ledger" : "Ledger fit OK")}; {$"{errors} routing error(s), {findings.Count - errors} warning(s)."}",
                fit.Verdict == FitVerdict.Misfit ? fit.Detail : "Fix the routes named above before counters take payments.")
            : PhaseResult.Pass($"Read the ledger; nothing was changed. {fit.Summary}."))
            .With($"mode        {mode}")
            .With($"routes      {configured.Count} configured, {findings.Count} finding(s), {proposals.Count} code(s) in use without a route");
    }

    /// <summary>
    /// A null field becomes an empty string, so the upper-casing and the comparisons in the review
    /// never see null.
    /// </summary>
    private static string Trimmed(string value) => (value ?? string.Empty).Trim();
}
