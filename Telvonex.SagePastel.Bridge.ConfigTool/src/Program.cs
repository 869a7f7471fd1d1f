using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Telvonex.SagePastel.Bridge.ConfigTool.Wizard;
using Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;
using Spectre.Console;

namespace Telvonex.SagePastel.Bridge.ConfigTool;

internal static class Program
{
    private static int Main(string[] args)
    {
        var options = CommandLine.Parse(args);
        if (options.ShowHelp)
        {
            CommandLine.PrintHelp();
            return 0;
        }
        if (options.ShowVersion)
        {
            AnsiConsole.WriteLine(ToolVersion.Current);
            return 0;
        }

        AnsiConsole.Write(new Rule("[bold teal]Telvonex Sage Pastel Bridge — Configuration[/]").RuleStyle("grey"));
        AnsiConsole.MarkupLine($"[grey]tool {Markup.Escape(ToolVersion.Current)}[/]");
        AnsiConsole.WriteLine();

        // Resolve and confirm the target config before asking anyone anything.
        var location = BridgeConfigLocator.Resolve(options.ConfigPath);
        // Stops before any prompt when no config was found, so an unattended run fails with exit
        // code 1 instead of waiting on input.
        if (!location.Exists)
        {
            AnsiConsole.MarkupLine($"[red]bridge-config.json not found at[/] {Markup.Escape(location.Path)}");
            AnsiConsole.MarkupLine("Install the bridge first (the installer creates it), or pass the path as an argument.");
            return Pause(options, 1);
        }
        // From here on the resolved path replaces whatever was passed, so every later phase and
        // the answer-file default use the file the locator chose.
        options.ConfigPath = location.Path;
        AnsiConsole.MarkupLine($"[grey]config {Markup.Escape(location.Path)}[/]");
        AnsiConsole.MarkupLine($"[grey]       found via {Markup.Escape(location.Source)}[/]");
        // Shadowed copies are only reported. The run never loads or writes them.
        foreach (var other in location.Shadowed)
        {
            AnsiConsole.MarkupLine($"[yellow]  note[/] another bridge-config.json exists at " +
                $"{Markup.Escape(other)} — it is NOT the one the service reads and will not be edited.");
        }
        AnsiConsole.WriteLine();

        System.Text.Json.Nodes.JsonObject root;
        try { root = BridgeConfigFile.Load(options.ConfigPath); }
        catch (Exception ex)
        {
            AnsiConsole.MarkupLine($"[red]Could not read config:[/] {Markup.Escape(ex.Message)}");
            return Pause(options, 1);
        }

        IPrompt prompt;
        // Loading the answers file happens only after the config has loaded, so a bad config is
        // reported first. A failure here also ends the run with exit code 1.
        try { prompt = BuildPrompt(options); }
        catch (Exception ex)
        {
            AnsiConsole.MarkupLine($"[red]Could not read the answers file:[/] {Markup.Escape(ex.Message)}");
            return Pause(options, 1);
        }

        var state = new WizardState(root, options.ConfigPath, prompt);

        // Decide what this run does before showing anything diagnostic.
        var mode = ResolveMode(options, state, prompt);
        if (mode == RunMode.Exit)
        {
            return Pause(options, 0);
        }
        var phases = PhasesFor(mode);

        // Single-purpose modes ask only about their own setting, and say so.
        switch (mode)
        {
            case RunMode.Configure:
                break;
            case RunMode.Check:
                break;
            default:
                AnsiConsole.MarkupLine("[grey]Only this setting is asked about. Everything else in the file is read and left untouched.[/]");
                AnsiConsole.WriteLine();
                break;
        }
        var ok = new PhasePipeline(phases).Run(state);
        // The summary is rendered whatever the pipeline returned, including after a failed phase.
        PhasePipeline.RenderSummary(state);

        // Always save a trace, so a failure can be diagnosed without rerunning.
        WriteTranscript(state);
        ShowArtefacts(state);

        // Only a full interactive run offers to save answers. Unattended runs already have their
        // answers, and single-purpose modes would save only part of the set.
        if (mode == RunMode.Configure && prompt.IsInteractive)
        {
            OfferToSaveAnswers(state);
        }

        // A run fails if the pipeline fails or if any recorded result is blocking. Either one
        // gives exit code 1.
        var blocked = state.Results.Any(r => r.Value.IsBlocking);
        return Pause(options, ok && !blocked ? 0 : 1);
    }

    /// <summary>The full wizard, in order.</summary>
    private static IReadOnlyList<IPhase> FullPhases()
    {
        // The order matters. Review and Apply come after every question, and SDK verification, the
        // read path, the dry run and Commit run only once the file has been applied.
        var phases = new List<IPhase>();
        phases.Add(new PreflightPhase());
        phases.Add(new SqlServerPhase());
        phases.Add(new CommonDatabasePhase());
        phases.Add(new LicencePhase());
        phases.Add(new CompanyDatabasesPhase());
        phases.Add(new CurrencyModePhase());
        phases.Add(new AgentPhase());
        phases.Add(new PostingPhase());
        phases.Add(new ReviewPhase());
        phases.Add(new ApplyPhase());
        phases.Add(new SyncSecretPhase());
        phases.Add(new SdkVerificationPhase());
        phases.Add(new ReadPathPhase());
        phases.Add(new DryRunPhase());
        phases.Add(new CommitPhase());
        return phases;
    }
    /// <summary>
    /// What this run does. Flags override the menu; without either, an
    /// interactive operator gets the menu and an unattended run gets the
    /// full wizard.
    /// </summary>
    private static RunMode ResolveMode(CommandLine.Options options, WizardState state, IPrompt prompt)
    {
        // Flags are checked in this fixed order, so if several are given the first one here wins.
        // For example, --funds with --agent runs Funds.
        if (options.DryRunOnly) return RunMode.Check;
        if (options.FundsOnly) return RunMode.Funds;
        if (options.LicenceOnly) return RunMode.Licence;
        if (options.AgentOnly) return RunMode.Agent;
        if (options.BrowseOnly) return RunMode.Browse;
        if (options.CounterOnly) return RunMode.Counter;

        // An unattended run with no mode flag never sees the menu and walks the full wizard.
        if (!prompt.IsInteractive) return RunMode.Configure;

        var status = HomeMenu.Read(state.Root);
        foreach (var line in status.Lines())
        {
            AnsiConsole.MarkupLine($"[grey]{Markup.Escape(line)}[/]");
        }
        AnsiConsole.WriteLine();
        return HomeMenu.Choose(status, prompt);
    }

    /// <summary>The phases for one kind of run.</summary>
    private static IReadOnlyList<IPhase> PhasesFor(RunMode mode) => mode switch
    {
        RunMode.Funds => FundPhases(),
        RunMode.Licence => LicencePhases(),
        RunMode.Agent => AgentPhases(),
        RunMode.Browse => BrowsePhases(),
        RunMode.Counter => CounterPhases(),
        RunMode.Check => DiagnosticPhases(),
        _ => FullPhases(),
    };
    /// <summary>
    /// Licence: keep, replace or clear the SDK licence. Nothing else in the
    /// file is asked about.
    /// </summary>
    private static IReadOnlyList<IPhase> LicencePhases() => new IPhase[]
    {
        new PreflightPhase(),
        new InstalledConfigPhase(),
        new LicencePhase(),
        new ReviewPhase(),
        new ApplyPhase(),
        new SdkVerificationPhase(),
        new CommitPhase(),
    };

    /// <summary>
    /// Agent: only the Evolution agent is asked about — nothing else in the
    /// file, and nothing is posted.
    /// </summary>
    private static IReadOnlyList<IPhase> AgentPhases() => new IPhase[]
    {
        new PreflightPhase(),
        new InstalledConfigPhase(),
        new AgentPhase(),
        new ReviewPhase(),
        new ApplyPhase(),
        new SdkVerificationPhase(),
        new CommitPhase(),
    };

    /// <summary>
    /// Browse: reads what is installed and writes nothing. SDK verification
    /// stays the dry run's job.
    /// </summary>
    private static IReadOnlyList<IPhase> BrowsePhases() => new IPhase[]
    {
        new PreflightPhase(),
        new InstalledConfigPhase(),
        new BrowsePhase(),
    };

    /// <summary>
    /// Counter diagnostics: receipt routes against their GL legs only. Changes
    /// nothing and runs no SDK verification.
    /// </summary>
    private static IReadOnlyList<IPhase> CounterPhases() => new IPhase[]
    {
        new PreflightPhase(),
        new InstalledConfigPhase(),
        new CounterPhase(),
    };

    /// <summary>
    /// Funds: the per-fund routing only. The installed settings are read and
    /// only the funds are asked about.
    /// </summary>
    private static IReadOnlyList<IPhase> FundPhases() => new IPhase[]
    {
        new PreflightPhase(),
        new InstalledConfigPhase(),
        new PostingPhase(),
        new ReviewPhase(),
        new ApplyPhase(),
        new CommitPhase(),
    };

    /// <summary>
    /// Checks only. <see cref="AlreadyRunningPhase"/> stands in for the phases
    /// that would write the configuration, so the checks run against the
    /// installed file.
    /// </summary>
    private static IReadOnlyList<IPhase> DiagnosticPhases() => new IPhase[]
    {
        new PreflightPhase(),
        new InstalledConfigPhase(),
        new AlreadyRunningPhase(),
        new SdkVerificationPhase(),
        new ReadPathPhase(),
        new DryRunPhase(),
    };

    private static IPrompt BuildPrompt(CommandLine.Options options)
    {
        // Without --unattended the console prompt is used, even if an answers path was set. Parse
        // turns a non-empty --answers into Unattended, though.
        if (!options.Unattended)
        {
            return new ConsolePrompt();
        }
        // Unattended with no answers file starts from an empty case-insensitive map, so every
        // question must be settled by its default.
        var answers = string.IsNullOrEmpty(options.AnswersPath)
            ? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            : AnswerFile.Load(options.AnswersPath);
        return new UnattendedPrompt(answers);
    }

    /// <summary>
    /// Offer to save everything asked this run to a re-runnable answer file.
    /// </summary>
    private static void OfferToSaveAnswers(WizardState state)
    {
        // A run that asked nothing has nothing worth saving, so the confirm prompt is skipped.
        if (state.Prompt.Answers.Count == 0)
        {
            return;
        }
        if (!AnsiConsole.Confirm("\nSave these answers for an unattended re-run?", false))
        {
            return;
        }
        // The default file sits beside the config, or in the current directory when the config
        // path has no directory. The machine name in the file name keeps answers from different
        // hosts apart.
        var suggested = Path.Combine(Path.GetDirectoryName(state.ConfigPath) ?? ".", $"bridge-answers-{Environment.MachineName}.json");
        var path = AnsiConsole.Prompt(new TextPrompt<string>("  File:").DefaultValue(suggested));
        try
        {
            AnswerFile.Save(path, state.Prompt.Answers);
            AnsiConsole.MarkupLine($"[green]Saved[/] {Markup.Escape(path)}");
            AnsiConsole.MarkupLine("[grey]Secrets are environment-variable references, not values — set them in the\nenvironment running the tool. The file carries no credentials and is safe to keep\nbeside the runbook.[/]");
        }
        catch (Exception ex)
        {
            // Only the first line of the error is shown, so a multi-line exception message doesn't
            // flood the console.
            AnsiConsole.MarkupLine($"[yellow]Could not save:[/] {Markup.Escape(ex.Message.Split('\n')[0])}");
        }
    }

    /// <summary>Always save a diagnostic trace, written or not.</summary>
    private static void WriteTranscript(WizardState state)
    {
        // A failed phase has already left a trace.
        if (state.ArtefactPaths.Count > 0)
        {
            return;
        }
        try
        {
            // The timestamp uses local time to the second, for example 20240131-142305.
            var stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss");
            state.ArtefactPaths.AddRange(DryRunArtefact.Write(
                state, null, stamp, new[]
                {
                    state.Settings.SqlPassword, state.Settings.SdkLicenceKey1,
                    state.Settings.SdkLicenceKey2, state.Settings.EvolutionPassword,
                    state.BridgeSharedSecret,
                }));
        }
        catch
        {
        }
    }

    private static void ShowArtefacts(WizardState state)
    {
        if (state.ArtefactPaths.Count == 0)
        {
            return;
        }
        AnsiConsole.MarkupLine("\n[bold]Diagnostic files[/]");
        foreach (var path in state.ArtefactPaths)
        {
            AnsiConsole.MarkupLine($"  {Markup.Escape(path)}");
        }
        AnsiConsole.MarkupLine("[grey]Send the .json when reporting a problem — it carries the full trace and no secrets.[/]");
    }

    private static int Pause(CommandLine.Options options, int code)
    {
        // Unattended runs return at once so a scheduler or script is never left waiting for a key.
        if (options.Unattended)
        {
            return code;
        }
        AnsiConsole.MarkupLine("\n[grey]Press any key to close.[/]");
        try
        {
            // ReadKey throws when no console is attached or input is redirected. The short sleep
            // then stands in for the pause.
            Console.ReadKey(true);
        }
        catch
        {
            Thread.Sleep(1500);
        }
        return code;
    }
}

/// <summary>
/// Diagnoses an installed bridge that may already be running.
///
/// <para>
/// Asks nothing and writes nothing. It sets
/// <see cref="WizardState.ConfigWritten"/> so the phases after it behave as
/// they would against a freshly written file.
/// </para>
/// </summary>
internal sealed class AlreadyRunningPhase : IPhase
{
    public string Id => "existing-config";
    public string Title => "Using the installed configuration";
    public PhaseGate Gate => PhaseGate.Hard;
    public bool RequiresRunningBridge => false;

    public PhaseResult Run(WizardState state)
    {
        // The diagnostic phases that follow check that the file is written
        // before reading it back. There is no save here; the file on disk is
        // what is being diagnosed.
        state.ConfigWritten = true;

        return PhaseResult.Pass("Diagnosing the installed configuration — nothing will be changed.").With(
            $"config      {state.ConfigPath}",
            $"bridge      {state.BridgeBaseUrl}");
    }
}
