/*
 * Copies a newly generated shared secret into Telvonex Sync's JSON config when that config exists
 * on this machine. The phase skips when no secret was generated, warns when no config is found or
 * the operator declines, and otherwise backs up the file, encrypts the secret and writes it under
 * ErpSettings:Sage. Every problem ends as a warning, never a failure.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using Telvonex.SagePastel.Bridge.Host.Hosting;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>Telvonex Sync's side of the shared secret, updated if it is on this machine.</summary>
/// <remarks>
/// Telvonex Sync keeps its config as a JSON file in <c>%ProgramData%</c>, and it cannot call the
/// bridge while its secret differs, so a newly generated secret is written there too, encrypted
/// and after a backup.
/// </remarks>
public sealed class SyncSecretPhase : IPhase
{
    public string     Id                  => "sync-secret";
    public string     Title               => "Telvonex Sync shared secret";
    public PhaseGate  Gate                => PhaseGate.Soft;
    public bool     RequiresRunningBridge => false;

    /// <summary>
    /// Checked in this order and the first file that exists wins, so the current folder takes
    /// precedence over the legacy one.
    /// </summary>
    private static readonly string[] CandidateConfigPaths =
    [
        @"Telvonex Solutions\TelvonexSync\config.json",
        @"Telvonex Solutions\Unipay\config.json",       // the legacy folder name
    ];

    public PhaseResult Run(WizardState state)
    {
        // A null secret means none was generated in this run, so there is nothing to copy.
        if (state.GeneratedSharedSecret is null)
            return PhaseResult.Skip("The shared secret did not change, so Telvonex Sync needs no update.");

        string programData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        var present = CandidateConfigPaths.Select(relative => Path.Combine(programData, relative)).Where(File.Exists).ToList();

        if (present.Count == 0)
            return PhaseResult.Warn(
                "A new shared secret was generated, and Telvonex Sync's config was not found on this machine.",
                $"Set ErpSettings:Sage:BridgeSharedSecret on the Telvonex Sync side to the value printed above, or the two will not authenticate to each other.");

        // When both configs exist, only the first is updated.
        string path = present[0];
        if (!state.Prompt.Confirm("sync.writesecret", $"Write the new shared secret into Telvonex Sync's config at {path}?", true))
            return PhaseResult.Warn("Telvonex Sync's config was left alone.",
                $"Set ErpSettings:Sage:BridgeSharedSecret in {path} to the value printed above; until the two match, every call from Sync to the bridge returns 401.");

        try
        {
            // The backup is taken before the file is parsed or written; if it throws, the catch
            // below returns a warning with the config untouched.
            string backup = ConfigBackup.Create(path);
            // A file whose top level is not a JSON object ends in the catch as a warning instead
            // of being rewritten.
            var root = JsonNode.Parse(File.ReadAllText(path)) as JsonObject
                ?? throw new InvalidOperationException("Telvonex Sync's config is not a JSON object.");
            string encrypted = DpapiSecret.Encrypt(state.GeneratedSharedSecret);
            // Missing ErpSettings or Sage sections are created, so the key lands at
            // ErpSettings:Sage:BridgeSharedSecret even in a sparse config.
            var sync = Section(Section(root, "ErpSettings"), "Sage");
            sync["BridgeSharedSecret"] = encrypted;
            // The whole document is re-serialised with indentation, so the file's original
            // formatting is not kept.
            File.WriteAllText(path, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));

            return PhaseResult.Pass($"Telvonex Sync now holds the same shared secret.").With(
                $"written     {path}",
                $"backup      {Path.Combine("config-backups", Path.GetFileName(backup))}",
                "restart     Telvonex Sync must be restarted to pick this up");
        }
        catch (Exception ex)
        {
            return PhaseResult.Warn("Could not update Telvonex Sync's config: " + ex.Message.Split('\n')[0],
                $"Set ErpSettings:Sage:BridgeSharedSecret in {path} by hand to the value printed above.");
        }
    }

    private static JsonObject Section(JsonObject parent, string name)
    {
        // A value under the name that is not an object, such as a string or null, is replaced by
        // an empty object.
        if (parent[name] is JsonObject existing)
            return existing;

        var created = new JsonObject();
        parent[name] = created;
        return created;
    }
}
