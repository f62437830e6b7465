using System;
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
        /// One binding per face button, X, Y, A and B.
        /// </summary>
        public InteractionBinding XInteractionBinding;

        public InteractionBinding YInteractionBinding;

        public InteractionBinding AInteractionBinding;

        public InteractionBinding BInteractionBinding;

        public IMessageProvider ResolvedMessageProvider
        {
            get { return m_interactctionMessageProvider.Value; }
        }
    }
}
