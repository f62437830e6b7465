/*
 * Declares the receiver of graph events; a MoonTimeline calls ReactToEvent on each of its handlers
 * when it is skipped.
 */
namespace Moon.InteractionGraph
{
  public interface IInteractionGraphEventHandler
  {
    void ReactToEvent(InteractionEvent eventType);
  }
}
