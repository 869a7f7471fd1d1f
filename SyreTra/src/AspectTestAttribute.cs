/*
 * Declares an empty internal class with only a parameterless constructor and no state.
 */
namespace SyreTra
{
	/// <summary>
	/// Test Aspect of Code for Unit Testing.
	/// </summary>
	class AspectTestAttribute
	{
		public AspectTestAttribute()
		{
		}
	}
}
