using System.Data.SqlTypes;
using System.Data.SqlClient;
using SyreTra.Common;
using SyreTra.Common.Infrastructure.Providers;

namespace SyreTra
{
	/// <summary>
	/// Defines an AccountAgeingMethod as an enumerated type.
	/// </summary>
	public enum AccountAgeingMethod
	{
		/// <summary>
		/// Represents the "Open Item" value of the AccountAgeingMethod enumerated type.
		/// </summary>
		OpenItem,
		/// <summary>
		/// Represents the "Balance Forward" value of the AccountAgeingMethod enumerated type.
		/// </summary>
		BalanceForward
	}
}
