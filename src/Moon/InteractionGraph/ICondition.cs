/*
 * A check that Validate runs against a ContextNode, returning whether it holds.
 */
namespace Moon.InteractionGraph
{
    public interface ICondition
    {
        bool Validate(ContextNode context);
    }
}
