namespace SyreTra
{
	/// <summary>
	/// Defines the BatchModule as an enumerated type.
	/// </summary>
	public enum BatchModule
	{
		/// <summary>
		/// Represents the "Unknown" value of the BatchModule enumerated type.
		/// </summary>
		Unknown = -1,

		/// <summary>
		/// Represents the "Account Receivable" value of the BatchModule enumerated type.
		/// </summary>
		AccountsReceivable = 0,

		/// <summary>
		/// Represents the "Account Payable" value of the BatchModule enumerated type.
		/// </summary>
		AccountsPayable = 1,

		/// <summary>
		/// Represents the "General Ledger" value of the BatchModule enumerated type.
		/// </summary>
		GeneralLedger = 2
	}
}
