/*
 * Internal interface whose one member, Get, takes an integer ID and returns nothing.
 */
namespace SyreTra.Internal
{
    interface ICacheable
    {
        void Get(int ID);        
    }
}
