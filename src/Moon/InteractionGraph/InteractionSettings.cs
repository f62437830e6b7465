/*
 * Per-graph interaction configuration: a message provider reference, one binding for each of the
 * X, Y, A and B buttons, and a list of event handlers.
 */
using System;
using System.Collections.Generic;
using Moon.Core;
using UnityEngine;

namespace Moon.InteractionGraph
{
    [Serializable]
    public class InteractionSettings
    {
        [SerializeField]
        private MoonReference<IMessageProvider> m_interactctionMessageProvider;

        private readonly MoonReferenceCache<IMessageProvider> m_resolvedMessageProvider;

        /// <summary>
        /// Each settings instance creates its own four bindings, and GetBinding returns them by
        /// reference, so callers setting Action or Active change this object's bindings.
        /// </summary>
        public InteractionBinding XInteractionBinding = new InteractionBinding();

        public InteractionBinding YInteractionBinding = new InteractionBinding();

        public InteractionBinding AInteractionBinding = new InteractionBinding();

        public InteractionBinding BInteractionBinding = new InteractionBinding();

        public List<IInteractionGraphEventHandler> Event = new List<IInteractionGraphEventHandler>();

        public IMessageProvider ResolvedMessageProvider
        {
            get { return m_interactctionMessageProvider.Value; }
        }

        public InteractionBinding GetBinding(InteractionBidingButton button)
        {
            switch (button)
            {
                case InteractionBidingButton.X:
                    return XInteractionBinding;
                case InteractionBidingButton.Y:
                    return YInteractionBinding;
                case InteractionBidingButton.A:
                    return AInteractionBinding;
                // Any value other than X, Y or A, including B, falls through to the B binding.
                default:
                    return BInteractionBinding;
            }
        }
    }
}
