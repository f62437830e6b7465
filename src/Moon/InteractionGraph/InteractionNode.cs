/*
 * Defines the base for interaction-graph nodes: a lifecycle of Initialize, OnEnter, UpdateState
 * and OnExit that the graph drives. Each step calls the subclass hook either after or before
 * notifying the node's transition and decorator components. Status becomes Running on each entry
 * and Finished on Finish, which an Interrupt event also calls. Transitions and Decorators are read
 * from the GameObject's components on every access, so a component added later counts from its
 * next read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Moon.InteractionGraph
{
    /// <summary>
    /// A node of an interaction graph. Its transitions and decorators are the components on its
    /// GameObject. The graph initialises it before its first entry, then enters, updates and exits it.
    /// </summary>
    public abstract class InteractionNode : MonoBehaviour, IInteractionNode, IInteractionNodeCallbackNotifier
    {
        [SerializeField]
        private InteractionSettings m_interactionSettings = new InteractionSettings();

        /// <summary>
        /// Holds the enum's zero value until the first OnEnter; only OnEnter and Finish change it.
        /// </summary>
        private InteractionNodeStatus m_interactionNodeStatus;

        public InteractionSettings InteractionSettings
        {
            get { return m_interactionSettings; }
            set { m_interactionSettings = value; }
        }

        /// <summary>
        /// Builds a fresh list on each read, in GetComponents order, and the graph takes the first
        /// transition in this order that validates.
        /// </summary>
        public List<IInteractionTransition> Transitions => new List<IInteractionTransition>(GetComponents<IInteractionTransition>());

        public List<IInteractionNodeDecorator> Decorators => new List<IInteractionNodeDecorator>(GetComponents<IInteractionNodeDecorator>());

        public InteractionNodeStatus InteractionNodeStatus => m_interactionNodeStatus;

        /// <summary>
        /// True when any transition on the GameObject also implements IInputTransition.
        /// </summary>
        public bool HasInputTransitions => Transitions.Exists(transition => transition is IInputTransition);

        public bool IsCompleted => m_interactionNodeStatus == InteractionNodeStatus.Finished;

        public Action<InteractionGraphContext> OnActivated { get; set; }

        public Action<InteractionGraphContext> OnFinished { get; set; }

        /// <summary>
        /// The context of the graph that runs this node.
        /// </summary>
        protected InteractionGraphContext Context { get; private set; }

        /// <summary>
        /// Context must be set before OnEnter, UpdateState or OnExit, because each of them passes
        /// it on; InteractionGraph.Enter calls this once per node.
        /// </summary>
        public void Initialize(InteractionGraphContext context)
        {
            Context = context;
            OnInitialize(context);
        }

        public void OnEnter()
        {
            // Running is set before any callback, so a subclass OnEnter that calls Finish leaves
            // the node Finished.
            m_interactionNodeStatus = InteractionNodeStatus.Running;
            OnActivated?.Invoke(Context);
            foreach (IInteractionTransition transition in Transitions)
            {
                transition.OnOwnerEnter(this);
            }

            foreach (IInteractionNodeDecorator decorator in Decorators)
            {
                decorator.OnDecoratedNodeEnter(Context);
            }

            // The subclass hook runs last, after the transitions and decorators have been told of
            // the entry.
            OnEnter(Context);
        }

        public void UpdateState()
        {
            // The node's own update runs before the decorators, so they see the status it leaves
            // for this step.
            OnUpdateState(Context);
            foreach (IInteractionNodeDecorator decorator in Decorators)
            {
                decorator.OnDecoratedNodeUpdate(Context);
            }
        }

        public void OnExit()
        {
            // Exit notifies in the same order as entry, with the subclass hook last.
            foreach (IInteractionTransition transition in Transitions)
            {
                transition.OnOwnerExit(this);
            }

            foreach (IInteractionNodeDecorator decorator in Decorators)
            {
                decorator.OnDecoratedNodeExit(Context);
            }

            OnExit(Context);
        }

        public int GetStateId()
        {
            return GetInstanceID();
        }

        public void ReactToEvent(InteractionEvent eventType)
        {
            // Events with no case here are ignored, and Interrupt finishes the node without
            // calling any subclass hook.
            switch (eventType)
            {
                case InteractionEvent.SkipToNext:
                    OnSkipToNextEvent();
                    break;
                case InteractionEvent.SkipToCurrentEnd:
                    OnSkipToCurrentEndEvent();
                    break;
                case InteractionEvent.Interrupt:
                    Finish();
                    break;
            }
        }

        /// <summary>
        /// Each call invokes OnFinished again, even if the node is already Finished.
        /// </summary>
        public void Finish()
        {
            m_interactionNodeStatus = InteractionNodeStatus.Finished;
            OnFinished?.Invoke(Context);
        }

        protected abstract void OnEnter(InteractionGraphContext context);

        protected virtual void OnInitialize(InteractionGraphContext context)
        {
        }

        protected virtual void OnUpdateState(InteractionGraphContext context)
        {
        }

        protected virtual void OnExit(InteractionGraphContext context)
        {
        }

        protected virtual void OnSkipToNextEvent()
        {
        }

        protected virtual void OnSkipToCurrentEndEvent()
        {
        }

        protected virtual void CollectExternalEventHandlers(List<IInteractionGraphEventHandler> interactionGraphEventHandlers)
        {
        }
    }
}
