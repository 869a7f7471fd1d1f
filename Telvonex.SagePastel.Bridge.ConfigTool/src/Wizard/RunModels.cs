namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// What the operator chose to do with the tool.
/// </summary>
public enum RunMode
{
    /// <summary>
    /// Choice values on the home menu are parsed against these names case-insensitively, so
    /// renaming a member breaks the matching menu entry.
    /// </summary>
    Configure,
    Modify,
    Remove,
    Browse,
    Rehearse,
    Check,
    Licence,
    Agent,
    Funds,
    Counter,
    Exit,
}

/// <summary>
/// How a phase's run ended. <see cref="Cancelled"/> is NOT <see cref="Failed"/>: cancelling is
/// the operator abandoning the run.
/// </summary>
public enum PhaseOutcome
{
    /// <summary>
    /// The summary's fallback arm treats any outcome beyond Skipped as cancelled.
    /// </summary>
    Passed,
    Warned,
    Failed,
    Skipped,
    Cancelled,
}
