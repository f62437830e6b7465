/*
 * Holds one interaction node reference, which a Transition carries as its context.
 */
namespace Moon.InteractionGraph
{
  public class ContextNode
  {
    public IInteractionNode Node;
  }
}
