using System.Collections.Generic;
using Moon.Core;
using Moon.InteractionGraph;
using UnityEngine;
using Xunit;

public class InteractionGraphTests
{
    public static T AddNode<T>(InteractionGraph graph) where T : InteractionNode
    {
        var node = new GameObject(typeof(T).Name);
        node.transform.parent = graph.transform;
        return node.AddComponent<T>();
    }

    public static InteractionGraph Graph<T>(out T start) where T : InteractionNode
    {
        var graph = new GameObject("Graph").AddComponent<InteractionGraph>();
        start = AddNode<T>(graph);
        graph.StartNode = new MoonReference<IInteractionNode>(start);
        return graph;
    }

    private static ButtonInteractionTransition AddButton(InteractionNode owner, InteractionBidingButton button, IInteractionNode destination)
    {
        var transition = owner.gameObject.AddComponent<ButtonInteractionTransition>();
        transition.InteractionButton = button;
        transition.Destination = new MoonReference<IInteractionNode>(destination);
        return transition;
    }

    [Fact]
    public void APressOfTheBoundButtonEntersTheDestination()
    {
        InteractionGraph graph = Graph(out EmptyInteractionNode start);
        var second = AddNode<EmptyInteractionNode>(graph);
        AddButton(start, InteractionBidingButton.A, second);

        Engine.RunFrame();
        Assert.Same(start, graph.GraphContext.CurrentNode);
        Assert.Equal(InteractionNodeStatus.Running, start.InteractionNodeStatus);

        Input.PressButton("B");
        Engine.RunFrame();
        Assert.Same(start, graph.GraphContext.CurrentNode);
        Assert.False(graph.LastTransitionDidModifyState);

        Input.PressButton("A");
        Engine.RunFrame();
        Assert.Same(second, graph.GraphContext.CurrentNode);
        Assert.True(graph.LastTransitionDidModifyState);
        Assert.Equal(InteractionNodeStatus.Running, second.InteractionNodeStatus);
        Assert.False(start.InteractionSettings.AInteractionBinding.Active);
    }

    [Fact]
    public void AConditionalTransitionWaitsWhileTheNestedGraphMoves()
    {
        InteractionGraph parent = Graph(out InteractionGraph nested);
        var first = AddNode<EmptyInteractionNode>(nested);
        var second = AddNode<EmptyInteractionNode>(nested);
        nested.StartNode = new MoonReference<IInteractionNode>(first);
        AddButton(first, InteractionBidingButton.A, second);
        var waiting = new GameObject().AddComponent<ConditionalInteractionTransition>();
        waiting.Destination = new MoonReference<IInteractionNode>(nested);
        waiting.Condition = new MoonReference<ICondition>(new GameObject().AddComponent<ButtonInteractionTransition>());
        waiting.WaitForNodeToFinish = true;

        Engine.RunFrame();
        Assert.Same(first, nested.GraphContext.CurrentNode);
        Input.PressButton("A");
        Engine.RunFrame();
        Assert.Same(second, nested.GraphContext.CurrentNode);
        Assert.False(waiting.Validate(null));

        Engine.RunFrame();
        Assert.True(waiting.Validate(null));
        Assert.Same(nested, parent.GraphContext.CurrentNode);
    }

    [Fact]
    public void AQueuedEventReachesTheCurrentNodeOnce()
    {
        InteractionGraph graph = Graph(out EmptyInteractionNode node);
        int finished = 0;
        node.OnFinished += context => finished++;
        Engine.RunFrame();

        graph.GraphContext.Events.RaiseEvent(InteractionEvent.Interrupt);
        Engine.RunFrame();
        Engine.RunFrame();

        Assert.Equal(1, finished);
        Assert.True(node.IsCompleted);
        Assert.Empty(graph.GraphContext.Events.QueuedEvents);
    }

    [Fact]
    public void ANodeExitsWithItsTransitionsAndDecoratorsBeforeTheNextEnters()
    {
        InteractionGraph graph = Graph(out EmptyInteractionNode start);
        var next = AddNode<EmptyInteractionNode>(graph);
        var log = new List<string>();
        var transition = start.gameObject.AddComponent<LoggingTransition>();
        transition.Log = log;
        transition.TransitionDestination = next;
        start.gameObject.AddComponent<LoggingDecorator>().Log = log;
        next.OnActivated += context => log.Add("next entered");

        Engine.RunFrame();
        Assert.Equal(new[] { "transition entered", "decorator entered", "decorator updated" }, log);
        log.Clear();
        transition.Pass = true;
        Engine.RunFrame();

        Assert.Equal(new[] { "decorator updated", "transition exited", "decorator exited", "next entered" }, log);
    }

    private class LoggingTransition : MonoBehaviour, IInteractionTransition
    {
        public List<string> Log;

        public IInteractionNode TransitionDestination { get; set; }

        public void OnOwnerEnter(IInteractionNode owner) => Log.Add("transition entered");

        public void OnOwnerExit(IInteractionNode owner) => Log.Add("transition exited");

        public bool Pass;

        public bool Validate(ContextNode context) => Pass;
    }

    private class LoggingDecorator : MonoBehaviour, IInteractionNodeDecorator
    {
        public List<string> Log;

        public void OnDecoratedNodeEnter(InteractionGraphContext context) => Log.Add("decorator entered");

        public void OnDecoratedNodeUpdate(InteractionGraphContext context) => Log.Add("decorator updated");

        public void OnDecoratedNodeExit(InteractionGraphContext context) => Log.Add("decorator exited");
    }
}
