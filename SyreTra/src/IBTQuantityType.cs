using System.Data.SqlClient;
using System.Data.SqlTypes;
using SyreTra.Common;

namespace SyreTra
{
	/// <summary>
	/// Defines the different IBT Quantity Types that can be specified.
	/// </summary>
	public enum IBTQuantityType
	{
		/// <summary>Quantity is Issued.</summary>
		Issued = 0,
		/// <summary>Quantity is Received.</summary>
		Received = 1,
		/// <summary>Quantity is Damaged.</summary>
		Damaged = 2,
		/// <summary>Quantity is a Variance.</summary>
		Variance = 3
	}
}
