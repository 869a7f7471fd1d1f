/*
 * Declares an empty value type with no fields or members, so every instance is identical.
 */
namespace SyreTra.Internal
{
    public struct myToken
    {
    }
}
