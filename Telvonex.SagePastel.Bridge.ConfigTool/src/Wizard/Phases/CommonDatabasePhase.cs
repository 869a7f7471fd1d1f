using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.SagePastel.Bridge.ConfigTool;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// HARD GATE. The common database holds the master data shared by the install. Get it
/// wrong and nothing downstream can succeed, so it is decided exactly once here and
/// never re-asked downstream.
/// </summary>
public sealed class CommonDatabasePhase : IPhase
{
    public string Id => "common-db";
    public string Title => "2. Common database";
    public PhaseGate Gate => PhaseGate.Hard;
    public bool RequiresRunningBridge => false;

    public PhaseResult Run(WizardState state)
    {
        var s = state.Settings;

        var probes = new List<(DiscoveredDb Db, SageDiscovery.CommonDbProbe Probe)>();
        // Inaccessible databases are skipped: there is no value in probing what cannot
        // be read in the first place.
        foreach (var db in state.Databases.Where(d => d.Accessible))
        {
            var probe = SageDiscovery.ProbeCommonDatabase(s.SqlServer, db.Name, s.IntegratedSecurity, s.SqlUser, s.SqlPassword);
            // A database that carries a common marker but also looks like a company database is
            // not counted as a probe match.
            if (probe.IsCommon && !probe.IsCompany)
                probes.Add((db, probe));
        }

        // Every accessible database is offered too — not only the ones carrying a
        // common marker. The name is often the only clue Sage gave a database, so
        // filtering here would hide exactly the choice that may be correct.
        var choices = new List<Choice>();
        foreach (var (db, probe) in probes)
            choices.Add(new Choice(db.Name, db.Name, $"marker {probe.MatchedMarker}"));

        foreach (var db in state.Databases.Where(d => d.Accessible))
        {
            // The name comparison ignores case, so a database that is already in the list from
            // probing is not added a second time.
            if (!choices.Any(c => string.Equals(c.Value, db.Name, StringComparison.OrdinalIgnoreCase)))
                choices.Add(new Choice(db.Name, db.Name, db.IsEvolutionCompany ? "company database" : ""));
        }

        if (choices.Count == 0)
        {
            return PhaseResult.Fail("No readable databases to choose a common database from.",
                "Grant the SQL login read access to the Evolution databases and re-run.");
        }

        // A database is suggested only when exactly one carries the marker; with none or several
        // the operator chooses without a default.
        var suggested = probes.Count == 1 ? probes[0].Db.Name : string.Empty;
        var chosen = state.Prompt.Choose("common.database", "Sage common database:", choices, suggested);
        s.CommonDatabase = chosen;

        var result = PhaseResult.Pass($"Common database: {chosen}");
        // With one probe match, the marker is reported only when the operator picked that
        // database; any other choice falls through to the checks below.
        if (probes.Count == 1 && string.Equals(probes[0].Db.Name, chosen, StringComparison.OrdinalIgnoreCase))
        {
            result.Details.Add($"marker      {probes[0].Probe.MatchedMarker}");
            return result;
        }

        // No probe match means the choice is unverified, so the phase warns rather than passing.
        if (probes.Count == 0)
        {
            return PhaseResult.Warn(
                $"Common database: {chosen} (no marker found — chosen by the operator)",
                "None of the known common-database markers were present, so this is unverified. " +
                "If licensing fails after the restart, this answer is the first thing to re-check.");
        }

        if (probes.Count > 1)
        {
            result.Details.Add($"note        {probes.Count} databases carried a common marker: " +
                               string.Join(", ", probes.Select(p => p.Db.Name)));
        }

        return result;
    }
}
