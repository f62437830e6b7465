/*
 * Declares what an actor exposes to interactions: its name, animator and position.
 */
using UnityEngine;

namespace Moon.InteractionGraph
{
  public interface IInteractionActor
  {
    string InteractionActorName { get; }
    MoonAnimator InteractionActorAnimator { get; }
    Vector3 InteractionActorPosition { get; }
  }
}
