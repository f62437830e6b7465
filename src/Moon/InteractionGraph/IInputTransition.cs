/*
 * Declares a transition tied to a binding button and an interaction binding.
 */
namespace Moon.InteractionGraph
{
	public interface IInputTransition : IInteractionTransition
	{
		InteractionBidingButton Button { get; }
		InteractionBinding InteractionBinding { get; }
	}
}
