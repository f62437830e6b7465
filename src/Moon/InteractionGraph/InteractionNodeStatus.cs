/*
 * Lists three node statuses: Resting, Running and Finished.
 */
namespace Moon.InteractionGraph
{
  public enum InteractionNodeStatus
  {
    Resting, Running, Finished
  }
}
