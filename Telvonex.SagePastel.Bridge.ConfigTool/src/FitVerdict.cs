using Microsoft.Data.SqlClient;

namespace Telvonex.SagePastel.Bridge.ConfigTool
{
    /// <summary>How well something fits.</summary>
    public enum FitVerdict
    {
        /// <summary>
        /// Ordered from the best fit to the worst fit.
        /// </summary>
        Fits,
        Advice,
        Misfit
    }
}
