/*
 * Interaction transition that passes when its referenced condition holds or, if
 * WaitForNodeToFinish is set, when the destination looks finished; destination and condition are
 * resolved lazily and cached once non-null.
 */
using System;
using Moon.Core;
using UnityEngine;

namespace Moon.InteractionGraph
{
    [Serializable]
    public class ConditionalInteractionTransition : MonoBehaviour, IInteractionTransition, ICondition
    {
        public MoonReference<IInteractionNode> Destination;

        public MoonReference<ICondition> Condition;

        public bool WaitForNodeToFinish;

        private IInteractionNode m_resolvedDialogNode;

        private ICondition m_resolvedCondition;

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

        public ICondition ResolvedCondition
        {
            get
            {
                if (m_resolvedCondition == null)
                {
                    m_resolvedCondition = Condition.Value;
                }

                return m_resolvedCondition;
            }
        }

        public void OnOwnerEnter(IInteractionNode owner)
        {
        }

        public void OnOwnerExit(IInteractionNode owner)
        {
        }

        public bool Validate(ContextNode context)
        {
            // The condition is checked first and short-circuits, so the wait test runs only when
            // it fails.
            if (ResolvedCondition.Validate(context) ||
                (WaitForNodeToFinish && !HasGraphBeenModifiedSinceTransition()))
            {
                return true;
            }

            return false;

            // Reads Destination.Value directly rather than the cache. A graph counts as modified
            // if its last transition changed state; any other destination counts only while it is
            // an uncompleted callback notifier, so a plain node lets the wait branch pass.
            bool HasGraphBeenModifiedSinceTransition()
            {
                object source = Destination.Value;
                if (source is InteractionGraph graph)
                {
                    return graph.LastTransitionDidModifyState;
                }

                return source is IInteractionNodeCallbackNotifier { IsCompleted: false };
            }
        }
    }
}
