/*
 * Serializable binding of one button: an Action to run, a cost, a message provider reference and
 * an active flag.
 */
using System;
using Moon.Core;
using UnityEngine;

namespace Moon.InteractionGraph
{
    [Serializable]
    public class InteractionBinding
    {
        public Action Action;

        [SerializeField]
        private MoonReference<IMessageProvider> m_messageProvider;

        public float Cost;

        private bool m_active;

        private readonly MoonReferenceCache<IMessageProvider> m_resolvedMessageProvider;

        public IMessageProvider ResolvedMessageProvider
        {
            get { return m_messageProvider.Value; }
        }

        public bool Active
        {
            get { return m_active; }
            set { m_active = value; }
        }

        public bool ShouldUse
        {
            // Usable only when active and an Action is attached; activating without an Action
            // still gives false.
            get { return m_active && Action != null; }
        }
    }
}
