/*
 * Holds the graph, current node and event queue for one run.
 */
namespace Moon.InteractionGraph
{
    public class InteractionGraphContext
    {
        public InteractionGraph Graph;

        public IInteractionNode CurrentNode;

        public InteractionGraphEvents Events;

        /// <summary>
        /// The graph's own settings.
        /// </summary>
        public InteractionSettings Settings => Graph.InteractionSettings;

        /// <summary>
        /// Init does not touch Events, and Settings throws while Graph is null.
        /// </summary>
        public void Init(InteractionGraph graph, IInteractionNode node)
        {
            Graph = graph;
            CurrentNode = node;
        }
    }
}
