/*
 * Lets a type expose the branch it belongs to, both as the BranchID number and as the Branch
 * object, through read-only properties.
 */
using System;

namespace SyreTra
{
    /// <summary>
    /// Interface for adding <see cref="Branch"/> based properties.
    /// </summary>
	public interface IBranched
	{
      /// <summary>
      /// <see cref="Branch"/> Identifier.
      /// </summary>
      /// <value>The branch id.</value>
		int BranchID
		{
			get;
		}
      /// <summary>
      /// <see cref="Branch"/> Object.
      /// </summary>
      /// <value>The branch.</value>
		Branch Branch
		{
			get;
		}
	}
}
