namespace Moon.InteractionGraph
{
  /// <summary>
  /// Holds a reference to a node.
  /// </summary>
  public class InteractionNodeContext
  {
    public IInteractionNode Node;
  }
}
