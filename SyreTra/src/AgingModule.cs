namespace SyreTra
{
	/// <summary>
	/// Defines the AgingModule as an enumerated type.
	/// </summary>
	public enum AgingModule
	{
		/// <summary>
		/// Represents the "Account Receivable" value of the AgingModule enumerated type.
		/// </summary>
		AR = 0,
		/// <summary>
		/// Represents the "Account Payable" value of the AgingModule enumerated type.
		/// </summary>
		AP = 1
	}
}
