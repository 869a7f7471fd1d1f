using System;
using System.IO;
using System.ServiceProcess;
using Spectre.Console;
using Telvonex.SagePastel.Bridge.ConfigTool;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// Writes the chosen values to bridge-config.json and restarts the service. Hard gate:
/// nothing else in the wizard is meaningful while the configuration on disk does not
/// match what was chosen.
/// </summary>
public sealed class ApplyPhase : IPhase
{
    private const string ServiceName = "TelvonexPastelBridge";

    public string Id => "apply";
    public string Title => "9. Write and restart";
    public PhaseGate Gate => PhaseGate.Hard;
    public bool RequiresRunningBridge => false;

    public PhaseResult Run(WizardState state)
    {
        // The result starts as Pass, and the backup and write steps only add details or return a
        // Fail in its place.
        var result = PhaseResult.Pass("Configuration written and the service restarted.");

        // A failed backup is a warning, never a block: the write still happens. This sits
        // BEFORE the write on purpose, so the backup holds the file as it was before this run.
        try
        {
            var backup = ConfigBackup.Create(state.ConfigPath);
            state.BackupPath = backup;
            result.Details.Add($"backup      {Path.Combine("config-backups", Path.GetFileName(backup))} " +
                               "(newest 5 kept)");
        }
        catch (Exception ex)
        {
            // Only the first line of the exception message is kept, so the one-line detail column
            // stays readable.
            result.Details.Add($"backup      FAILED ({ex.Message.Split('\n')[0]}) — writing anyway");
        }

        // This runs before the write, so a newly generated secret is saved in the same file. A
        // null return means the existing secret is kept.
        state.GeneratedSharedSecret = BridgeConfigFile.EnsureSharedSecret(state.Root);
        if (state.GeneratedSharedSecret is not null)
            state.BridgeSharedSecret = state.GeneratedSharedSecret;

        try
        {
            BridgeConfigFile.Apply(state.Root, state.Settings, state.ConfigPath);
            result.Details.Add($"written     {state.ConfigPath} (secrets DPAPI-encrypted)");
            // ConfigWritten is set only after Apply returns, so later phases can tell a real write
            // from a failed one.
            state.ConfigWritten = true;
        }
        catch (Exception ex)
        {
            return PhaseResult.Fail($"Could not write bridge-config.json: {ex.Message.Split('\n')[0]}",
                "Check the file is not open in an editor and that this account can write it.");
        }

        // In a non-interactive run the new secret is not shown here; it is still held in
        // state.GeneratedSharedSecret.
        if (state.GeneratedSharedSecret is not null && state.Prompt.IsInteractive)
        {
            // A new secret has to be set on the Telvonex Sync side as well, so show it.
            Spectre.Console.AnsiConsole.Write(new Spectre.Console.Panel(
                    "A new bridge shared secret was generated (the previous value was " +
                    $"unusable on this machine).\n\n[bold]{Spectre.Console.Markup.Escape(state.GeneratedSharedSecret)}[/]\n\n" +
                    "Set this as [grey]ErpSettings:Sage:BridgeSharedSecret[/] on the Telvonex Sync side so the two match.")
                .Header(" Shared secret ").RoundedBorder());
        }

        try
        {
            Restart(state);
            result.Details.Add($"service     {ServiceName} restarted");
        }
        catch (Exception ex)
        {
            // Fail is returned even though the file was written, because the running service is
            // still on the old configuration.
            return PhaseResult.Fail($"The configuration was written, but {ServiceName} did not restart: {ex.Message.Split('\n')[0]}",
                $"Start it with 'Restart-Service {ServiceName}' and check Event Viewer → Application. The config on disk is correct; only the running service is stale.");
        }

        return result;
    }

    private static readonly TimeSpan ServiceTimeout = TimeSpan.FromSeconds(60);

    private static void Restart(WizardState state)
    {
        if (state.Prompt.IsInteractive)
        {
            // A service restart can take tens of seconds on a loaded server — exactly
            // when the wizard would otherwise look hung.
            Spectre.Console.AnsiConsole.Status().Start("Restarting " + ServiceName + "...", _ => DoRestart());
        }
        else
        {
            DoRestart();
        }
    }

    /// <summary>Stop the service if it is running, then start it, waiting up to a
    /// minute for each.</summary>
    internal static void DoRestart()
    {
        using var sc = new ServiceController(ServiceName);

        // A service that is already stopping is not stopped a second time; it is only waited on
        // until it has stopped.
        if (sc.Status != ServiceControllerStatus.Stopped)
        {
            if (sc.Status != ServiceControllerStatus.StopPending)
                sc.Stop();
            sc.WaitForStatus(ServiceControllerStatus.Stopped, ServiceTimeout);
        }

        sc.Start();
        // Each wait can take up to 60 seconds, so a restart can block for about two minutes in
        // all.
        sc.WaitForStatus(ServiceControllerStatus.Running, ServiceTimeout);
    }
}
