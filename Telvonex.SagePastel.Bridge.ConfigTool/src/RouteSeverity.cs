using Microsoft.Data.SqlClient;

namespace Telvonex.SagePastel.Bridge.ConfigTool
{
    /// <summary>How serious a finding is.</summary>
    public enum RouteSeverity
    {
        /// <summary>
        /// Ordered from the least serious to the most serious.
        /// </summary>
        Info,
        Warning,
        Error
    }
}
