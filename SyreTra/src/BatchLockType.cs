namespace SyreTra
{
	/// <summary>
	/// Indicates the different lock types
	/// </summary>
	public enum BatchLockType
	{
		/// <summary>
		/// Application lock
		/// </summary>
		Application,
		/// <summary>
		/// API lock
		/// </summary>
		API
	} 
}
