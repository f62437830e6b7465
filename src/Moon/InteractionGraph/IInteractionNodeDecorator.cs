/*
 * Declares hooks for a decorated node's enter, update and exit, each given the graph context.
 */
namespace Moon.InteractionGraph
{
	public interface IInteractionNodeDecorator
	{
		void OnDecoratedNodeEnter(InteractionGraphContext context);
		void OnDecoratedNodeUpdate(InteractionGraphContext context);
		void OnDecoratedNodeExit(InteractionGraphContext context);
	}
}
