namespace SyreTra
{
	/// <summary>
	/// Indicates the different actions saved to the batch history
	/// </summary>
	public enum BatchHistoryAction
	{
		/// <summary>
		/// Batch history action was not captured
		/// </summary>
		Unknown,

		/// <summary>
		/// Batch has been saved
		/// </summary>
		Save,
		
		/// <summary>
		/// Batch has been posted
		/// </summary>
		Post,
		
		/// <summary>
		/// Batch has been restored
		/// </summary>
		Restore
	}
}
