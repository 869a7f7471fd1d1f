namespace SyreTra
{
	/// <summary>
	/// The type of stock take entry.
	/// </summary>
	public enum EntryType
	{
		/// <summary>
		/// Stock take line.
		/// </summary>
		Line = 0,
		/// <summary>
		/// Stock take matrix.
		/// </summary>
		Matrix = 1,
	}
}
