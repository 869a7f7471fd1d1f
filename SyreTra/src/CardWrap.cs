/*
 * Declares CardWrap, a class holding one private object reference, with no methods or properties.
 */
namespace SyreTra
{
    public class CardWrap
    {
        object obj;
    }
}
