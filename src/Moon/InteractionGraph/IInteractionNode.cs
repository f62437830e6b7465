/*
 * Declares an interaction graph node: a state that also receives graph events. It is initialised
 * with a context and carries transitions, decorators, a status, settings and a flag for input
 * transitions.
 */
using System.Collections.Generic;
namespace Moon.InteractionGraph
{
  public interface IInteractionNode : IState, IInteractionGraphEventHandler
  {
    void Initialize(InteractionGraphContext context);
    List<IInteractionTransition> Transitions { get; }
    List<IInteractionNodeDecorator> Decorators { get; }
    InteractionNodeStatus InteractionNodeStatus { get; }
    InteractionSettings InteractionSettings { get; }
    bool HasInputTransitions { get; }
  }
}
