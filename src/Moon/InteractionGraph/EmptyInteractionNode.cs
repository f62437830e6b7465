/*
 * Interaction node whose OnEnter does nothing when the node is entered.
 */
namespace Moon.InteractionGraph
{
    public class EmptyInteractionNode : InteractionNode
    {
        protected override void OnEnter(InteractionGraphContext context)
        {
        }
    }
}
