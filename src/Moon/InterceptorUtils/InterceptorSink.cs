/*
 * A class with no members; it is the type of InterceptorInitializer's SharedSink.
 */
namespace Moon.InterceptorUtils
{
    public class InterceptorSink
    {
    }
}
