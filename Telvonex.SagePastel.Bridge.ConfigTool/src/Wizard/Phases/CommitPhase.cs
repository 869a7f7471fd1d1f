using System;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using Spectre.Console;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// Keep or roll back, once the verification and the dry-run are done.
///
/// A failing verification does not fail this phase: it is reported, and the operator
/// is offered the way out. Only a rollback that cannot be completed fails.
///
/// WHY THE RESTART HAPPENS HERE: rolling back without a restart would write the old
/// file while the service keeps running on the new configuration.
/// </summary>
public sealed class CommitPhase : IPhase
{
    private const string ServiceName = "TelvonexPastelBridge";

    public string Id => "commit";
    public string Title => "12. Keep or roll back";
    public PhaseGate Gate => PhaseGate.Soft;
    public bool RequiresRunningBridge => true;

    public PhaseResult Run(WizardState state)
    {
        // The file is checked as well as the path, because a backup deleted since ApplyPhase
        // leaves nothing to copy back.
        if (string.IsNullOrEmpty(state.BackupPath) || !File.Exists(state.BackupPath))
            return PhaseResult.Skip("No backup was taken, so there is nothing to roll back to. The configuration stands.");

        // Gathered BEFORE asking, so the numbers are in front of the operator at the
        // moment of choosing.
        var assessed = state.Results
            .Where(r => r.Key is "verify-sdk" or "dry-run")
            .Select(r => r.Value)
            .ToList();
        // A warning counts as failing here just as a Fail does, so the question and the kept
        // result both change.
        var failing = assessed.Any(v => v.Outcome is PhaseOutcome.Failed or PhaseOutcome.Warned);

        if (state.Prompt.IsInteractive)
        {
            foreach (var result in assessed)
            {
                var colour = result.Outcome switch
                {
                    PhaseOutcome.Passed => "green",
                    PhaseOutcome.Warned => "yellow",
                    PhaseOutcome.Failed => "red",
                    _ => "grey",
                };
                AnsiConsole.MarkupLine($"  [{colour}]{result.Outcome}[/] — {Markup.Escape(result.Summary)}");
            }
        }

        var question = failing
            ? "The checks above did not all pass. Keep this configuration anyway?"
            : "Keep this configuration?";
        // The default answer is yes, so a non-interactive run that takes defaults keeps the
        // configuration.
        var keep = state.Prompt.Confirm("commit.keep", question, defaultValue: true);

        if (keep)
        {
            // Kept despite failing checks is reported as a warning, not as plain success.
            var r = failing
                ? PhaseResult.Warn("Configuration kept, with checks outstanding.",
                    "The previous configuration is still at " + Path.GetFileName(state.BackupPath) +
                    " if you need it.")
                : PhaseResult.Pass("Configuration kept and verified.");
            r.Details.Add($"backup      {state.BackupPath}");
            return r;
        }

        // --- Roll back -----------------------------------------------------------

        try
        {
            // overwrite is needed because the config file always exists at this point.
            File.Copy(state.BackupPath, state.ConfigPath, overwrite: true);
        }
        catch (Exception ex)
        {
            return PhaseResult.Fail($"Could not restore the previous configuration: {ex.Message.Split('\n')[0]}",
                $"Copy {state.BackupPath} over {state.ConfigPath} by hand, then restart {ServiceName}.");
        }

        try
        {
            // The file is restored before the restart, so if the restart fails the file on disk is
            // still the old one.
            Restart(state);
        }
        catch (Exception ex)
        {
            return PhaseResult.Fail(
                $"The previous configuration was restored, but {ServiceName} did not restart: {ex.Message.Split('\n')[0]}",
                $"Run 'Restart-Service {ServiceName}'. The file on disk is the old one again; only the running service is stale.");
        }

        var rolledBack = PhaseResult.Pass("Rolled back — the previous configuration is running again.");
        rolledBack.Details.Add($"restored    {Path.GetFileName(state.BackupPath)}");
        rolledBack.Details.Add($"note        nothing this run changed is still in effect");
        return rolledBack;
    }

    private static void Restart(WizardState state)
    {
        if (state.Prompt.IsInteractive)
            AnsiConsole.Status().Start("Restoring...", _ => DoRestart());
        else
            DoRestart();
    }

    private static readonly TimeSpan ServiceTimeout = TimeSpan.FromSeconds(60);

    /// <summary>Stop the service if it is running, then start it, waiting up to a
    /// minute for each.</summary>
    internal static void DoRestart()
    {
        using var sc = new ServiceController(ServiceName);

        if (sc.Status != ServiceControllerStatus.Stopped)
        {
            if (sc.Status != ServiceControllerStatus.StopPending)
                sc.Stop();
            sc.WaitForStatus(ServiceControllerStatus.Stopped, ServiceTimeout);
        }

        sc.Start();
        sc.WaitForStatus(ServiceControllerStatus.Running, ServiceTimeout);
    }
}
