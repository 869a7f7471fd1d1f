using System.Data.SqlTypes;
using System.Data.SqlClient;
using SyreTra.Common;
using SyreTra.Common.Infrastructure.Providers;

namespace SyreTra
{
	/// <summary>
	/// Defines a AutoPaymentMethod as an enumerated type.
	/// </summary>
	public enum AutoPaymentMethod
	{
		/// <summary>
		/// Represents an EFT of the AutoPaymentMethod enumerated type.
		/// </summary>
		EFT = 0,
		/// <summary>
		/// Represents a Cheque of the AutoPaymentMethod enumerated type.
		/// </summary>
		Cheque = 1
	}
}
