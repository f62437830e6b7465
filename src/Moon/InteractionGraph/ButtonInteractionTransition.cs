/*
 * Interaction transition fired by a button: on entering its owner node it takes over that node's
 * binding for its button, and a press sets a flag that both Validate and IsCompleted report until
 * the owner is entered again.
 */
using System;
using Moon.Core;
using UnityEngine;

namespace Moon.InteractionGraph
{
    [Serializable]
    public class ButtonInteractionTransition : MonoBehaviour, IInputTransition, IInteractionTransition, ICondition,
        IInteractionNodeCallbackNotifier
    {
        public MoonReference<IInteractionNode> Destination;

        public InteractionBidingButton InteractionButton;

        [SerializeField]
        private MoonReference<IMessageProvider> m_message;

        private readonly MoonReferenceCache<IMessageProvider> m_resolvedMessage;

        private InteractionBinding m_interactionBiding;

        private IInteractionNode m_resolvedDialogNode;

        private bool m_buttonPressed;

        private Action<InteractionGraphContext> m_onActivated;

        private Action<InteractionGraphContext> m_onFinished;

        public InteractionBidingButton Button => InteractionButton;

        public InteractionBinding InteractionBinding
        {
            get { return m_interactionBiding; }
        }

        public Action<InteractionGraphContext> OnActivated
        {
            get { return m_onActivated; }
            set { m_onActivated = value; }
        }

        public Action<InteractionGraphContext> OnFinished
        {
            get { return m_onFinished; }
            set { m_onFinished = value; }
        }

        public bool IsCompleted => m_buttonPressed;

        public IInteractionNode TransitionDestination
        {
            get
            {
                // Caches the resolved destination; a null result is resolved again on the next
                // access.
                if (m_resolvedDialogNode == null)
                {
                    m_resolvedDialogNode = Destination.Value;
                }

                return m_resolvedDialogNode;
            }
        }

        public IMessageProvider ResolvedMessage
        {
            // Resolves the message reference on every access.
            get { return m_message.Value; }
        }

        public void OnOwnerEnter(IInteractionNode owner)
        {
            // Clearing the flag first keeps a press from an earlier visit from passing Validate.
            m_buttonPressed = false;
            // The binding belongs to the owner's settings, so another transition on the same node
            // using the same button replaces this Action; the last one entered wins.
            m_interactionBiding = owner.InteractionSettings.GetBinding(InteractionButton);
            InteractionBinding.Action = OnButtonPressed;
            InteractionBinding.Active = true;
        }

        public void OnOwnerExit(IInteractionNode owner)
        {
            // Only deactivates the binding; the Action and the pressed flag stay as they are.
            InteractionBinding.Active = false;
        }

        private void OnButtonPressed()
        {
            m_buttonPressed = true;
        }

        public bool Validate(ContextNode context)
        {
            if (m_buttonPressed)
            {
                return true;
            }

            return false;
        }
    }
}
