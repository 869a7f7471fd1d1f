/*
 * Finds the accessible Evolution company databases and reads each one's currency codes and
 * currency profile into the shared wizard state. It then ranks them by last transaction date and
 * stores that ranking in ActiveCompanyDatabases. When the prompt is interactive it shows them in a
 * table, with dormant companies greyed. The pass result counts every company, but its detail lines
 * list only the non-dormant ones.
 */
namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.SagePastel.Bridge.ConfigTool;
using Spectre.Console;

/// <summary>
/// Lists the company databases the server actually has, with what each one is used for: its home
/// currency, how much foreign-currency work it does, and when it was last active.
/// </summary>
public sealed class CompanyDatabasesPhase : IPhase
{
    /// <summary>
    /// A company with no activity for more than this many days counts as dormant.
    /// </summary>
    public const int DormantAfterDays = 90;

    public string Id { get; } = "companies";
    public string Title { get; } = "4. Company databases";
    public PhaseGate Gate { get; } = PhaseGate.Hard;
    public bool RequiresRunningBridge { get; } = false;

    public PhaseResult Run(WizardState state)
    {
        var s = state.Settings;
        // Only databases flagged both as Evolution companies and accessible are kept, so an empty
        // or unreachable server ends the phase here with a failure.
        var companies = state.Databases.Where(d => d.IsEvolutionCompany && d.Accessible).Select(d => d.Name).ToList();
        if (companies.Count == 0)
        {
            return PhaseResult.Fail("No accessible Evolution company databases.", "");
        }

        // Both lookups fill state dictionaries keyed by database name, and every later
        // Profiles[db] lookup relies on this loop having covered each name in companies.
        Status(state, "Reading currency usage from each company...", () =>
        {
            foreach (var db in companies)
            {
                state.CurrencyCodes[db] = SageDiscovery.TryGetCurrencyCodes(s.SqlServer, db, s.IntegratedSecurity, s.SqlUser, s.SqlPassword);
                state.Profiles[db] = SageDiscovery.GetCurrencyProfile(s.SqlServer, db, s.IntegratedSecurity, s.SqlUser, s.SqlPassword);
            }
        });

        // Most recent activity first.
        var ordered = companies.OrderByDescending(db => state.Profiles[db].LastTransactionDate ?? DateTime.MinValue).ToList();

        // Cache the ordering for later phases.
        state.ActiveCompanyDatabases.Clear();
        // The cache holds every accessible company, dormant ones included. Companies with no known
        // date sort last, because they rank as DateTime.MinValue.
        state.ActiveCompanyDatabases.AddRange(ordered);

        if (state.Prompt.IsInteractive)
        {
            var table = new Table().Border(TableBorder.Rounded);
            table.AddColumn("Company database");
            table.AddColumn("Home");
            table.AddColumn(new TableColumn("Foreign AR rows").RightAligned());
            table.AddColumn("Last activity");
            foreach (var db in ordered)
            {
                var profile = state.Profiles[db];
                // A company with an unknown date is not dormant, so it is shown ungreyed with
                // "unknown" in its activity column.
                var dormant = IsDormant(profile.LastTransactionDate);
                table.AddRow(
                    dormant ? "[grey]" + Markup.Escape(db) + "[/]" : Markup.Escape(db),
                    Markup.Escape(profile.HomeSymbol ?? "?"),
                    profile.ForeignRowCount is { } n ? $"{n:N0}" : "[grey]?[/]",
                    profile.LastTransactionDate is { } d
                        ? (dormant ? $"[grey]{d:yyyy-MM-dd} (dormant)[/]" : $"[green]{d:yyyy-MM-dd}[/]")
                        : "[grey]unknown[/]");
            }
            AnsiConsole.Write(table);
            AnsiConsole.MarkupLine("  [grey]Greyed rows have had no activity for over 90 days. Which of these the bridge\n  uses is asked next, once the currency mode is known.[/]");
        }

        // Because IsDormant is false for a missing date, companies whose last activity could not
        // be read still count as active here.
        var active = ordered.Where(db => !IsDormant(state.Profiles[db].LastTransactionDate)).ToList();
        var result = PhaseResult.Pass($"{companies.Count} company database(s); {active.Count} with activity in the last {DormantAfterDays} days.");
        foreach (var db in active)
        {
            var profile = state.Profiles[db];
            result.Details.Add($"{db,-24} home '{profile.HomeSymbol ?? "?"}', {(profile.ForeignRowCount is { } fr ? $"{fr:N0} foreign AR rows" : "foreign usage unreadable")}");
        }
        return result;
    }

    /// <summary>
    /// Null gives false. Otherwise the age in days is measured against local DateTime.Now. For
    /// example, a date 100 days back gives 100 &gt; 90, which is dormant, while exactly 90 days is
    /// not.
    /// </summary>
    public static bool IsDormant(DateTime? last) =>
        last is { } lastDate && (DateTime.Now - lastDate).TotalDays > DormantAfterDays;

    /// <summary>
    /// The work always runs synchronously on the calling thread. The Spectre status spinner only
    /// wraps it when someone is watching an interactive prompt.
    /// </summary>
    private static void Status(WizardState state, string message, Action work)
    {
        if (state.Prompt.IsInteractive)
        {
            AnsiConsole.Status().Start(message, _ => work());
        }
        else
        {
            work();
        }
    }
}
