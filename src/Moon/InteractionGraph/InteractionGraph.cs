using System;
using System.Collections.Generic;
using Moon.Core;
using UnityEngine;

namespace Moon.InteractionGraph
{
    /// <summary>
    /// Runs its nodes from StartNode, one step each time it updates. A graph with no graph above it in
    /// the hierarchy starts when the engine starts it and steps each frame; a nested graph is a node of
    /// the graph above it, and steps when that graph steps it.
    /// </summary>
    public class InteractionGraph : InteractionNode
    {
        public MoonReference<IInteractionNode> StartNode;

        private readonly InteractionGraphContext m_graphContext = new InteractionGraphContext { Events = new InteractionGraphEvents() };

        private readonly ContextNode m_contextNode = new ContextNode();

        private readonly HashSet<IInteractionNode> m_initializedNodes = new HashSet<IInteractionNode>();

        /// <summary>
        /// Whether the last step moved the graph to another node.
        /// </summary>
        public bool LastTransitionDidModifyState { get; private set; }

        /// <summary>
        /// The context that this graph runs its nodes in: its current node and its queued events.
        /// </summary>
        public InteractionGraphContext GraphContext => m_graphContext;

        private void Start()
        {
            if (transform.parent == null || transform.parent.GetComponentInParent<InteractionGraph>() == null)
            {
                Initialize(m_graphContext);
                OnEnter();
            }
        }

        private void Update()
        {
            if (Context == m_graphContext)
            {
                UpdateState();
            }
        }

        protected override void OnInitialize(InteractionGraphContext context)
        {
            m_graphContext.Init(this, null);
        }

        protected override void OnEnter(InteractionGraphContext context)
        {
            Enter(StartNode.Value);
        }

        /// <summary>
        /// One step: the queued events go to the current node, a pressed button calls the node's
        /// binding for it, the node updates, and its first transition that passes moves the graph.
        /// </summary>
        protected override void OnUpdateState(InteractionGraphContext context)
        {
            IInteractionNode node = m_graphContext.CurrentNode;
            LastTransitionDidModifyState = false;
            foreach (InteractionEvent queuedEvent in m_graphContext.Events.QueuedEvents)
            {
                node.ReactToEvent(queuedEvent);
            }

            m_graphContext.Events.ClearEvents();
            foreach (InteractionBidingButton button in Enum.GetValues(typeof(InteractionBidingButton)))
            {
                InteractionBinding binding = node.InteractionSettings.GetBinding(button);
                if (Input.GetButtonDown(button.ToString()) && binding.ShouldUse)
                {
                    binding.Action();
                }
            }

            node.UpdateState();
            m_contextNode.Node = node;
            IInteractionTransition transition = node.Transitions.Find(candidate => candidate.Validate(m_contextNode));
            if (transition != null)
            {
                node.OnExit();
                Enter(transition.TransitionDestination);
                LastTransitionDidModifyState = true;
            }
        }

        protected override void OnExit(InteractionGraphContext context)
        {
            m_graphContext.CurrentNode.OnExit();
        }

        private void Enter(IInteractionNode node)
        {
            if (m_initializedNodes.Add(node))
            {
                node.Initialize(m_graphContext);
            }

            m_graphContext.CurrentNode = node;
            node.OnEnter();
        }
    }
}
