using System.Data.SqlTypes;
using System.Data.SqlClient;
using SyreTra.Common;
using SyreTra.Common.Infrastructure.Providers;

namespace SyreTra
{
	/// <summary>
	/// Defines a AgeingDate as an enumerated type.
	/// </summary>
	public enum AgeingDate
	{
		/// <summary>
		/// Represents an Invoice Date of the AgeingDate enumerated type.
		/// </summary>
		InvoiceDate = 0,
		/// <summary>
		/// Represents an Statement Date of the AgeingDate enumerated type.
		/// </summary>
		StatementDate = 1,
	}
}
