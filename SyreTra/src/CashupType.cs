namespace SyreTra
{
	/// <summary>
	/// Defines an CashupType as an enumerated type.
	/// </summary>
	public enum CashupType
	{
		/// <summary>
		/// Represents the "None" value of the CashupType enumerated type.
		/// </summary>
		None,

		/// <summary>
		/// Represents the "Card" value of the CashupType enumerated type.
		/// </summary>
		Card,

		/// <summary>
		/// Represents the "Cheque" value of the CashupType enumerated type.
		/// </summary>
		Cheque,

		/// <summary>
		/// Represents the "CashPickups" value of the CashupType enumerated type.
		/// </summary>
		CashPickups,
	
		/// <summary>
		/// Represents the "PettyCash" value of the CashupType enumerated type.
		/// </summary>
		PettyCash,

		/// <summary>
		/// Represents the "Other" value of the CashupType enumerated type.
		/// </summary>
		Other
	}
}
