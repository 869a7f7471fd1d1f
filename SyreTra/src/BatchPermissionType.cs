namespace SyreTra
{
	/// <summary>
	///		Different types of batch permissions that can be allocated.
	/// </summary>
	public enum BatchPermissionType
	{
		/// <summary>All general agents and all user group agents in the database.</summary>
		AllAgentsAndGroups,
		/// <summary>One particular user group.</summary>
		OneGroup,
		/// <summary>One particular agent.</summary>
		OneAgent
	};
}
