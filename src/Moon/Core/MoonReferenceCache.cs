/*
 * A generic class in Moon.Core with no members or state.
 */
namespace Moon.Core
{
    public class MoonReferenceCache<T>
    {
    }
}
