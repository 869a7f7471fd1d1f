using System;
using System.Collections.Generic;
using System.Linq;
using Spectre.Console;
using Spectre.Console.Rendering;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

#if CONFIGTOOL_COPIES // IPhase and PhaseGate built from IPhase.cs and PhaseGate.cs
/// <summary>
/// One pass of the wizard: gather an identity, configure, rehearse, commit, verify. Each phase
/// reads and writes the one <see cref="WizardState"/>, reports a typed outcome, and lets the
/// <see cref="PhasePipeline"/> decide what a blocking outcome means.
/// </summary>
public interface IPhase
{
    /// <summary>Includes the operator-facing step number, e.g. "3. Fund mapping".</summary>
    string Title { get; }

    /// <summary>Whether a failure stops everything after it, or is noted and carried on.</summary>
    PhaseGate Gate { get; }

    /// <summary>
    /// True when the phase needs the bridge RUNNING, which in practice means the configuration
    /// has been written. The pipeline skips such a phase until then rather than failing it.
    /// </summary>
    bool RequiresRunningBridge { get; }

    PhaseResult Run(WizardState state);
}

public enum PhaseGate
{
    /// <summary>A failure stops the run; later steps depend on it.</summary>
    Hard,

    /// <summary>Worth fixing, but one failing check must not hide the rest.</summary>
    Soft,
}
#endif

/// <summary>The typed answer a phase leaves behind, so the run can be summarised at the end.</summary>
public sealed class PhaseResult
{
    public PhaseResult(PhaseOutcome outcome, string summary)
    {
        Outcome = outcome;
        Summary = summary ?? string.Empty;
    }

    public PhaseOutcome Outcome { get; }
    public string Summary { get; }

    /// <summary>What the operator should do next, when there is something to do.</summary>
    public string Remedy { get; set; } = string.Empty;

    public List<string> Details { get; } = new();

    /// <summary>
    /// A Warned or Skipped outcome never blocks; only a failure or cancellation does.
    /// </summary>
    public bool IsBlocking => Outcome is PhaseOutcome.Failed or PhaseOutcome.Cancelled;

    public static PhaseResult Pass(string summary) => new(PhaseOutcome.Passed, summary);
    public static PhaseResult Warn(string summary, string remedy = "") => new(PhaseOutcome.Warned, summary) { Remedy = remedy };
    public static PhaseResult Fail(string summary, string remedy = "") => new(PhaseOutcome.Failed, summary) { Remedy = remedy };
    public static PhaseResult Skip(string summary) => new(PhaseOutcome.Skipped, summary);
    public static PhaseResult Cancel(string summary = "Cancelled by the operator.") => new(PhaseOutcome.Cancelled, summary);

    public PhaseResult With(params string[] details)
    {
        Details.AddRange(details);
        return this;
    }
}

public sealed class PhasePipeline
{
    private readonly IReadOnlyList<IPhase> _phases;

    public PhasePipeline(IReadOnlyList<IPhase> phases)
    {
        _phases = phases ?? throw new ArgumentNullException(nameof(phases));
    }

    /// <summary>
    /// Runs each phase in order. Returns false when the operator cancelled, so the caller does
    /// not attempt to present a result that will never arrive.
    /// </summary>
    public bool Run(WizardState state)
    {
        // The step counter also advances for skipped phases, so displayed numbers match positions
        // in the full list.
        int step = 0;
        foreach (IPhase phase in _phases)
        {
            step++;
            // A phase that needs the bridge is skipped, not failed, until an earlier phase has
            // written the configuration.
            if (phase.RequiresRunningBridge && !state.ConfigWritten)
            {
                state.Record(phase, PhaseResult.Skip("Needs a running bridge; the configuration had not been written yet."));
                continue;
            }

            AnsiConsole.Write(new Rule($"[bold teal]{step} of {_phases.Count} — {Markup.Escape(Bare(phase.Title))}[/]").RuleStyle("grey").LeftJustified());
            PhaseResult result;
            try
            {
                result = phase.Run(state);
            }
            catch (MissingAnswerException missing)
            {
                result = PhaseResult.Fail(missing.Message, $"Add '{missing.Key}' to the answers file.");
            }
            catch (OperationCanceledException)
            {
                result = PhaseResult.Cancel();
            }
            catch (Exception ex)
            {
                // Only the first line of the message is kept so a multi-line error does not flood
                // the step output.
                result = PhaseResult.Fail(FirstLine(ex.Message));
            }

            // The result is recorded before the stop checks, so the summary includes the phase
            // that stopped the run.
            state.Record(phase, result);
            Render(result);

            if (result.Outcome == PhaseOutcome.Cancelled)
                return false;
            // A failing soft phase is shown and the run carries on to the remaining checks.
            if (result.Outcome == PhaseOutcome.Failed && phase.Gate == PhaseGate.Hard)
            {
                AnsiConsole.MarkupLine($"\n[red]Stopped at[/] {Markup.Escape(Bare(phase.Title))} — later steps depend on it.");
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Strips a leading step number of one to three digits, e.g. "3. Fund mapping" becomes "Fund
    /// mapping"; any other title is returned unchanged.
    /// </summary>
    internal static string Bare(string title)
    {
        int dot = title.IndexOf(". ", StringComparison.Ordinal);
        // The dot must sit at position 1 to 3, so ". x" or "1234. x" keep their full title.
        if (dot <= 0 || dot > 3)
            return title;
        for (int i = 0; i < dot; i++)
            if (!char.IsDigit(title[i]))
                return title;
        return title.Substring(dot + 2);
    }

    private static void Render(PhaseResult result)
    {
        foreach (string detail in result.Details)
            AnsiConsole.MarkupLine($"  [grey]{Markup.Escape(detail)}[/]");

        // The fallback arm covers Cancelled.
        var (mark, colour) = result.Outcome switch
        {
            PhaseOutcome.Passed => ("✔", "green"),
            PhaseOutcome.Warned => ("⚠", "yellow"),
            PhaseOutcome.Failed => ("✖", "red"),
            PhaseOutcome.Skipped => ("–", "grey"),
            _ => ("✖", "red"),
        };
        AnsiConsole.MarkupLine($"  [{colour}]{mark} {Markup.Escape(result.Summary)}[/]");
        if (!string.IsNullOrWhiteSpace(result.Remedy))
            AnsiConsole.MarkupLine($"    [grey]{Markup.Escape(result.Remedy)}[/]");
        AnsiConsole.WriteLine();
    }

    public static void RenderSummary(WizardState state)
    {
        var table = new Table { Title = new TableTitle("[bold]Run summary[/]") }
            .Border(TableBorder.Rounded)
            .AddColumn("Step")
            .AddColumn("Result")
            .AddColumn("Detail");

        foreach (var entry in state.Results)
        {
            PhaseResult result = entry.Value;
            string mark = result.Outcome switch
            {
                PhaseOutcome.Passed => "[green]passed[/]",
                PhaseOutcome.Warned => "[yellow]warned[/]",
                PhaseOutcome.Failed => "[red]failed[/]",
                PhaseOutcome.Skipped => "[grey]skipped[/]",
                _ => "[red]cancelled[/]"
            };
            table.AddRow(Markup.Escape(entry.Key), mark, Markup.Escape(result.Summary));
        }

        AnsiConsole.Write(table);

        // Only failed or warned steps that carry a remedy make it into the to-do list; an empty
        // list prints nothing further.
        var remedies = state.Results.Where(e => e.Value.Outcome is PhaseOutcome.Failed or PhaseOutcome.Warned
                                                && !string.IsNullOrWhiteSpace(e.Value.Remedy)).ToList();
        if (remedies.Count == 0)
            return;

        AnsiConsole.MarkupLine("\n[bold]Still to do[/]");
        foreach (var entry in remedies)
            AnsiConsole.MarkupLine($"  [yellow]{Markup.Escape(entry.Key)}[/] — {Markup.Escape(entry.Value.Remedy)}");
    }

    private static string FirstLine(string message)
        => (message ?? string.Empty).Split('\n')[0].Trim();
}
