namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard
{
    /// <summary>What to do with a value that already exists on disk.</summary>
    public enum ReuseDecision { Keep, Replace, Clear, Skip }
}
