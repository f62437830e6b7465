/*
 * Declares a condition that leads to a destination node and is told when its owner enters and
 * exits.
 */
namespace Moon.InteractionGraph
{
  public interface IInteractionTransition : ICondition
  {
    IInteractionNode TransitionDestination { get; }

    void OnOwnerEnter(IInteractionNode owner);
    void OnOwnerExit(IInteractionNode owner);
  }
}
