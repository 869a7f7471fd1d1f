using System.Data.SqlClient;
using System.Data.SqlTypes;
using SyreTra.Common;

namespace SyreTra
{
	/// <summary>
	/// Defines an DocumentState as an enumerated type.
	/// </summary>
	public enum DocumentState
	{
		/// <summary>
		/// Represents the "Unprocessed" value of the DocumentState enumerated type.
		/// </summary>
		Unprocessed = 1,

		/// <summary>
		/// Represents the "Quote" value of the DocumentState enumerated type.
		/// </summary>
		Quote = 2,

		/// <summary>
		/// Represents the "Partially Processed" value of the DocumentState enumerated type.
		/// </summary>
		PartiallyProcessed = 3,

		/// <summary>
		/// Represents the "Archived" value of the DocumentState enumerated type.
		/// </summary>
		Archived = 4,

		/// <summary>
		/// Represents the "Pending" value of the DocumentState enumerated type.
		/// </summary>
		Pending = 8
	}
}
