namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>One step of the wizard, and the unit at which the outcome model is applied.</summary>
public interface IPhase
{
    /// <summary>A stable id, distinct from the displayed title.</summary>
    string Id { get; }

    /// <summary>
    /// Shown to the operator; may change without affecting the stable Id.
    /// </summary>
    string Title { get; }

    /// <summary>
    /// Sets how strictly this phase's result holds up the rest of the run.
    /// </summary>
    PhaseGate Gate { get; }

    /// <summary>Whether the phase needs the bridge service to be running.</summary>
    bool RequiresRunningBridge { get; }

    /// <summary>
    /// Every phase returns a result, never null, carrying one of the outcomes.
    /// </summary>
    PhaseResult Run(WizardState state);
}
