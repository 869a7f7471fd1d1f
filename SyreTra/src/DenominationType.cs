namespace SyreTra
{
	/// <summary>
	/// Indicates different Denomination types
	/// </summary>
	public enum DenominationType
	{
		/// <summary>
		/// Indicates a Float denomination type
		/// </summary>
		Float,
		/// <summary>
		/// Indicates a Cash denomination type
		/// </summary>
		Cash,
		/// <summary>
		/// Indicates no denomination type
		/// </summary>
		None
	}
}
