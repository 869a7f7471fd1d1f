namespace SyreTra
{
	/// <summary>
	/// Defines an AgingTypeOption as an enumerated type.
	/// </summary>
	public enum AgingTypeOption
	{
		/// <summary>
		/// Represents the "Date Of Invoice" value of the AgingTypeOption enumerated type.
		/// </summary>
		DateOfInvoice = 0,
		/// <summary>
		/// Represents the "Date Of Statement" value of the AgingTypeOption enumerated type.
		/// </summary>
		DateOfStatement = 1,
	}
}
