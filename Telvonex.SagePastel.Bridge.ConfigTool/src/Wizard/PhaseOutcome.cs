namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>How a phase ended - <i>every</i> phase reports one of these.</summary>
/// <remarks>
/// A run leaves the desk in one of five states, and only <see cref="Passed"/> and
/// <see cref="Skipped"/> are clean.
/// </remarks>
public enum PhaseOutcome
{
    /// <summary>The phase did its job.</summary>
    Passed,

    /// <summary>It ran but something needs attention.</summary>
    Warned,

    /// <summary>It ran and something is wrong. The run must not look successful.</summary>
    Failed,

    /// <summary>Nothing was asked of it.</summary>
    Skipped,

    /// <summary>The operator walked away.</summary>
    Cancelled,
}
