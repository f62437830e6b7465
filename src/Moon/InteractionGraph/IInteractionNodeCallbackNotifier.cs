/*
 * Declares settable activation and finish callbacks, each given the graph context, and a
 * completion flag.
 */
using System;
namespace Moon.InteractionGraph
{
	public interface IInteractionNodeCallbackNotifier
	{
		Action<InteractionGraphContext> OnActivated { get; set; }
		Action<InteractionGraphContext> OnFinished { get; set; }
		bool IsCompleted { get; }
	}
}
