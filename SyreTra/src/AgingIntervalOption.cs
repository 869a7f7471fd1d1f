namespace SyreTra
{
	/// <summary>
	/// Defines a AgingIntervalOption as an enumerated type.
	/// </summary>
	public enum AgingIntervalOption
	{
		/// <summary>
		/// Represents the "30 Days" value of the AgingIntervalOption enumerated type.
		/// </summary>
		ThirtyDays = 0,
		/// <summary>
		/// Represents the "7 Days" value of the AgingIntervalOption enumerated type.
		/// </summary>
		SevenDays = 1,
		/// <summary>
		/// Indicates custom intervals
		/// </summary>
		Custom = 2,
	}
}
