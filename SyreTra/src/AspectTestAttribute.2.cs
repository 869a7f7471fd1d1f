/*
 * Declares an internal class whose only member is an empty parameterless constructor.
 */
namespace SyreTra
{
    internal class AspectTestAttribute
    {
        public AspectTestAttribute()
        {
        }
    }
}
