namespace SyreTra
{
	/// <summary>
	/// Defines the DCModule as an enumerated type.
	/// </summary>
	public enum DCModule
	{
		/// <summary>
		/// Represents the "Unknown" value of the DCModule enumerated type.
		/// </summary>
		Unknown = -1,

		/// <summary>
		/// Represents the "Account Receivable" value of the DCModule enumerated type.
		/// </summary>
		AccountsReceivable = 0,

		/// <summary>
		/// Represents the "Account Payable" value of the DCModule enumerated type.
		/// </summary>
		AccountsPayable = 1,
	}
}
