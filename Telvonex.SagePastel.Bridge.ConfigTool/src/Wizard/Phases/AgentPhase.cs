/*
 * Captures the Evolution agent username and password into the wizard settings, or records that
 * there deliberately is none. It first refills state.Agents from a discovery query against the
 * default company. It then offers to keep, skip or clear the previously configured value. Only
 * when none of those returns does it prompt for a name: from the discovered list when there is
 * one, or as free text otherwise. The result reports where the list came from and warns if the
 * name matches an agent flagged inactive.
 */
using System;
using System.Linq;
using Telvonex.SagePastel.Bridge.ConfigTool;

namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard.Phases;

/// <summary>
/// The Evolution agent Unipay receipts post as.
///
/// Without an agent the bridge still reads, but receipts cannot be posted, so the
/// bridge runs reads-only.
/// </summary>
public sealed class AgentPhase : IPhase
{
    public string Id => "agent";
    public string Title => "6. Posting agent";
    public PhaseGate Gate => PhaseGate.Soft;
    public bool RequiresRunningBridge => false;

    public PhaseResult Run(WizardState state)
    {
        var s = state.Settings;
        var company = state.DefaultCompany;
        // Cleared before discovery so that running this phase again does not keep agents from an
        // earlier pass. With no default company the list stays empty and via stays null.
        state.Agents.Clear();

        string? via = null;
        if (!string.IsNullOrEmpty(company))
        {
            foreach (var a in SageDiscovery.ListAgents(s.SqlServer, company, s.IntegratedSecurity, s.SqlUser, s.SqlPassword, out via))
                state.Agents.Add(a);
        }

        // The existing EvolutionUser from the loaded configuration feeds both the reuse question
        // and the default selection in the prompts below.
        var prior = ExistingValue.Plain(state.Root, "EvolutionUser");
        var reuse = ExistingValue.Ask(state.Prompt,
            "agent",
            "Evolution agent receipts post as (without one the bridge runs reads-only):",
            prior,
            $"'{prior.Display}'");

        // Any decision other than Keep, Skip or Clear falls through to the capture prompts below.
        switch (reuse)
        {
            case ReuseDecision.Keep:
                return PhaseResult.Pass($"Keeping the configured agent '{prior.Display}'.")
                    .With("agent       unchanged — authentication still verified after the restart");
            case ReuseDecision.Skip:
                return PhaseResult.Warn("No posting agent — the bridge will run reads-only.",
                    "Receipts cannot be posted without an agent, even with a valid licence.");
            // Clear is distinct from Skip: Skip leaves the username untouched, Clear
            // empties both the username and the password.
            case ReuseDecision.Clear:
                // AgentCaptured is set here as well as after a typed name, so the emptied username
                // and password count as captured values.
                s.AgentCaptured = true;
                s.EvolutionUser = string.Empty;
                s.EvolutionPassword = string.Empty;
                return PhaseResult.Warn("Posting agent cleared — the bridge will run reads-only.",
                    "This was deliberate. Re-run this tool with an agent to restore posting.");
        }

        string name;
        if (state.Agents.Count > 0)
        {
            // Agents are sorted by name, ignoring case. Inactive ones stay selectable but are
            // tagged. The entry appended last switches to a free-text prompt.
            var choices = state.Agents
                .OrderBy(a => a.Name, StringComparer.OrdinalIgnoreCase)
                .Select(a => new Choice(a.Name, a.Name, a.IsActive ? "" : "inactive"))
                .ToList();
            choices.Add(new Choice("(type a name)", "(type a name)", ""));
            var picked = state.Prompt.Choose("agent.name", "Evolution agent:", choices, prior.Plaintext);
            name = picked == "(type a name)"
                ? state.Prompt.Text("agent.name.typed", "  Agent name:", "")
                : picked;
        }
        else
        {
            // Discovery found no list. The name is still accepted, but it cannot be
            // checked against anything and the report says so.
            name = state.Prompt.Text("agent.name.typed", "  Evolution agent name:", prior.Plaintext);
        }

        // A blank or whitespace-only name returns before any setting is written, so EvolutionUser
        // and EvolutionPassword keep whatever values they had.
        if (string.IsNullOrWhiteSpace(name))
        {
            return PhaseResult.Warn("No agent name given — the bridge will run reads-only.",
                "Re-run this tool with an agent when posting is needed.");
        }

        s.AgentCaptured = true;
        s.EvolutionUser = name.Trim();
        // The password is asked only after a non-blank name. Because allowEmpty is true, an agent
        // with no password can be stored.
        s.EvolutionPassword = state.Prompt.Secret("agent.password", "  Agent password:", allowEmpty: true);

        var result = PhaseResult.Pass($"Agent '{s.EvolutionUser}' captured — authentication verified after the service restarts.");
        // via is set only by the discovery call. For example, a list read from one source with 4
        // agents reports "(4 agent(s))".
        result.Details.Add(via is not null
            ? $"agent list  read from {via} ({state.Agents.Count} agent(s))"
            : "agent list  could not be read on this build — the name was taken as given and is unverified here");

        // The match ignores case and uses the trimmed name. A name that no discovered agent
        // matches leaves known null, and the Pass result stands. The inactive warning replaces
        // result, so the Details lines added above are not returned with it.
        var known = state.Agents.FirstOrDefault(a =>
            string.Equals(a.Name, s.EvolutionUser, StringComparison.OrdinalIgnoreCase));
        if (known != null && !known.IsActive)
        {
            return PhaseResult.Warn($"Agent '{s.EvolutionUser}' is marked inactive in Evolution.",
                "An inactive agent will fail authentication at startup. Activate it in Evolution, or pick another.");
        }

        return result;
    }
}
