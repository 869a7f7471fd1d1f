namespace SyreTra
{
	/// <summary>
	/// The type of rounding to be used on totals calculations on documents
	/// </summary>
	public enum DocumentTotalRoundingStrategy
	{
		/// <summary>
		/// Rounding up will always round to the next higher integer; for example: round(24) = 25, round(24.49) = 25, round(24.02) = 25
		/// </summary>
		Up,
		/// <summary>
		/// Rounding down will always round to the next lower integer; for example: round(24) = 24, round(24.49) = 24, round(24.02) = 24
		/// </summary>
		Down,
		/// <summary>
		/// Rounding neares will round to the next integer normally; for example: round(24) = 24, round(24.49) = 24, round(24.50) = 25
		/// </summary>
		Nearest
	}
}
