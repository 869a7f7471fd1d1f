namespace SyreTra
{
	/// <summary>
	/// Defines an CashupStatus as an enumerated type.
	/// </summary>
	public enum CashupStatus
	{
		/// <summary>
		/// Represents the "Active" value of the CashupStatus enumerated type.
		/// </summary>
		Active,

		/// <summary>
		/// Represents the "Finalized" value of the CashupStatus enumerated type.
		/// </summary>
		Finalized
	}
}
