using System.ServiceProcess;

using Telvonex.SagePastel.Bridge.Host.Hosting;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// Confirms this machine is actually ready to be configured, before the operator has been asked
/// anything. Each thing here has failed after an hour of answering questions, which is what this
/// phase exists to prevent.
/// </summary>
public sealed class PreflightPhase : IPhase
{
    private const string ServiceName = "TelvonexPastelBridge";

    public string Id => "preflight";
    public string Title => "0. Preflight";
    public PhaseGate Gate => PhaseGate.Hard;
    public bool RequiresRunningBridge => false;

    public PhaseResult Run(WizardState state)
    {
        var result = PhaseResult.Pass("This machine is ready to be configured.");

        // Writable — the one thing the operator cannot do interactively if it is not.
        try
        {
            // Opened read-write and closed straight away to check permission before any questions;
            // FileShare.ReadWrite stops a running bridge holding the file from causing a false
            // failure.
            using var _ = new FileStream(state.ConfigPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            result.Details.Add($"config      {state.ConfigPath} (writable)");
        }
        catch (Exception ex)
        {
            return PhaseResult.Fail(
                $"bridge-config.json is not writable: {ex.Message.Split('\n')[0]}",
                "Run this tool as an administrator, or fix the file's permissions.");
        }

        // Listen.Url decides every URL this tool calls.
        var listenUrl = state.Root["Listen"]?["Url"]?.GetValue<string>();
        if (string.IsNullOrWhiteSpace(listenUrl))
        {
            return PhaseResult.Fail(
                "Listen.Url is missing from bridge-config.json.",
                "The installer writes this. Reinstall the bridge, or add the URL by hand.");
        }
        // The trailing slash is removed so that endpoint paths starting with "/" can be appended
        // without a double slash.
        state.BridgeBaseUrl = listenUrl.TrimEnd('/');
        result.Details.Add($"listen      {state.BridgeBaseUrl}");

        // The secret. Absent or placeholder is expected and not an error — a fresh machine has one —
        // but an encrypted value that will not decrypt is a real problem worth naming early.
        var cipher = state.Root["Listen"]?["SharedSecret"]?.GetValue<string>() ?? string.Empty;
        if (string.IsNullOrWhiteSpace(cipher) || DpapiSecret.IsUnusablePlaceholder(cipher))
        {
            result.Details.Add("secret      placeholder — a new one will be generated on write");
        }
        else
        {
            try
            {
                // A value that fails to decrypt leaves BridgeSharedSecret unset; that is not a
                // failure here, and the read-path phase later warns that no secret is available.
                state.BridgeSharedSecret = DpapiSecret.Decrypt(cipher);
                result.Details.Add("secret      present and decryptable");
            }
            catch
            {
                result.Details.Add("secret      present but NOT decryptable on this machine — a new one will be generated");
            }
        }

        // The service. Checked last because everything above matters even if it is absent.
        try
        {
            var service = ServiceController.GetServices()
                .FirstOrDefault(s => string.Equals(s.ServiceName, ServiceName, StringComparison.OrdinalIgnoreCase));
            if (service is null)
            {
                var warn = PhaseResult.Warn(
                    $"Ready to configure, but the {ServiceName} service is not installed.",
                    "The configuration can be written; nothing can be restarted or verified against a running bridge. Install the Sage Pastel Bridge to complete the run.");
                // The warning takes the details gathered so far, so the config and secret findings
                // are still reported when the service is missing.
                warn.Details.AddRange(result.Details);
                warn.Details.Add($"service     {ServiceName} is NOT installed on this machine");
                return warn;
            }
            result.Details.Add($"service     {ServiceName} ({service.Status})");
            service.Dispose();
        }
        catch (Exception ex)
        {
            // A failed service query is only noted in the details; the phase still passes, because
            // the configuration can be written anyway.
            result.Details.Add("service     could not be queried (" + ex.Message.Split('\n')[0] + ")");
        }

        return result;
    }
}
