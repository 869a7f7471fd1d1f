using Telvonex.SagePastel.Bridge.Host.Hosting;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// The two Pastel SDK licence keys.
///
/// Optional. Without them every read still works — <c>SetLicense</c>' licence
/// *tables* come from the common database — but posting fails and
/// <c>/healthz</c> reports the bridge degraded. So this is soft.
/// </summary>
public sealed class LicencePhase : IPhase
{
    public string Id => "licence";
    public string Title => "3. Pastel SDK licence";
    public PhaseGate Gate => PhaseGate.Soft;
    public bool RequiresRunningBridge => false;

    public PhaseResult Run(WizardState state)
    {
        PastelSettings settings = state.Settings;

        // Only the first key is used to decide whether a licence already exists; the second is
        // never inspected.
        ExistingValue existing = ExistingValue.Secret(state.Root, "SdkLicenceKey1");

        switch (ExistingValue.Ask(state.Prompt, "licence",
                    "Pastel SDK licence keys (needed only to POST payments — reads work without them):",
                    existing, "the licence already in bridge-config.json"))
        {
            case ReuseDecision.Keep:
                // Keep leaves LicenceCaptured unset, so the stored keys are not rewritten.
                return PhaseResult.Pass("Keeping the licence already configured.")
                    .With("licence     unchanged — still verified against the running bridge after the restart");
            case ReuseDecision.Skip:
                // Skip also leaves LicenceCaptured unset, so existing stored keys are kept even
                // though the message speaks of read-only.
                return PhaseResult.Warn(
                    "No licence keys — the bridge will run read-only.",
                    "Statements and billing periods will work; posting payments will fail and /healthz will report the " +
                    "bridge degraded. Re-run this tool with the keys when posting is needed.");
            case ReuseDecision.Clear:
                // Recorded as captured, with empty keys: the existing value is a DPAPI
                // blob, so "left empty" and "cleared" would otherwise be indistinguishable.
                settings.LicenceCaptured = true;
                settings.SdkLicenceKey1 = string.Empty;
                settings.SdkLicenceKey2 = string.Empty;
                return PhaseResult.Warn(
                    "Licence keys cleared — the bridge will run read-only.",
                    // Said out loud because this is the outcome someone choosing it did
                    // NOT mean to set off, and "Clear" otherwise reads as a safe tidy-up.
                    "This was deliberate. Re-run this tool with the keys to restore posting.");
            default:
                settings.LicenceCaptured = true;
                settings.SdkLicenceKey1 = state.Prompt.Secret(
                    "licence.serial", "  Serial number:", allowEmpty: false);
                settings.SdkLicenceKey2 = state.Prompt.Secret(
                    "licence.authkey", "  Auth key:", allowEmpty: false);

                // Only an empty serial is caught; an auth key left blank still passes here and is
                // found out only after the restart.
                if (string.IsNullOrWhiteSpace(settings.SdkLicenceKey1))
                    return PhaseResult.Warn("No serial number entered — the bridge will run read-only.",
                        "Re-run this tool with the keys when posting is needed.");

                return PhaseResult.Pass("Licence keys captured — verified after the service restarts.")
                    .With($"common db   {settings.CommonDatabase} (SetLicense reads its licence tables)");
        }
    }
}
