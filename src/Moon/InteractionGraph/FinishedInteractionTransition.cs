/*
 * Interaction transition that passes once its destination node reports IsCompleted; the
 * destination is resolved lazily and cached once non-null, and the enter and exit hooks do
 * nothing.
 */
using System;
using Moon.Core;
using UnityEngine;

namespace Moon.InteractionGraph
{
    [Serializable]
    public class FinishedInteractionTransition : MonoBehaviour, IInteractionTransition, ICondition
    {
        public MoonReference<IInteractionNode> Destination;

        private IInteractionNode m_resolvedDialogNode;

        public IInteractionNode TransitionDestination
        {
            get
            {
                if (m_resolvedDialogNode == null)
                {
                    m_resolvedDialogNode = Destination.Value;
                }

                return m_resolvedDialogNode;
            }
        }

        public void OnOwnerEnter(IInteractionNode owner)
        {
        }

        public void OnOwnerExit(IInteractionNode owner)
        {
        }

        /// <summary>
        /// The destination must be an InteractionNode; any other type throws InvalidCastException
        /// here.
        /// </summary>
        public bool Validate(ContextNode context) => ((InteractionNode)TransitionDestination).IsCompleted;
    }
}
