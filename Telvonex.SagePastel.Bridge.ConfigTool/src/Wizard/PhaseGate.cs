namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>How strictly a phase's result holds up the rest of the run.</summary>
public enum PhaseGate
{
    /// <summary>
    /// A soft result does not stop the run.
    /// </summary>
    Soft,

    /// <summary>
    /// A hard result holds up the phases behind it.
    /// </summary>
    Hard,
}
