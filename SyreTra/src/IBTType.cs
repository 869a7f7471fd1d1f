using System.Data.SqlClient;
using System.Data.SqlTypes;
using SyreTra.Common;

namespace SyreTra
{
	/// <summary>
	/// Defines the different IBT types
	/// </summary>
	public enum IBTType
	{
		/// <summary>A new IBT being created.</summary>
		New = 0,
		/// <summary>An existing IBT being modified.</summary>
		Existing = 1
	}
}
