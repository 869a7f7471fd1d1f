namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>What the tool was asked to do.</summary>
public enum RunMode
{
    /// <summary>
    /// Selects which operation this tool run performs.
    /// </summary>
    Configure,
    Funds,
    Licence,
    Agent,
    Browse,
    Check,
    Counter,
    Exit,
}
