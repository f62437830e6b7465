/*
 * Queues interaction events in raise order, keeping duplicates, until ClearEvents empties the
 * list; nothing here dispatches them.
 */
using System.Collections.Generic;

namespace Moon.InteractionGraph
{
    public class InteractionGraphEvents
    {
        public List<InteractionEvent> QueuedEvents = new List<InteractionEvent>();

        public void RaiseEvent(InteractionEvent eventType)
        {
            QueuedEvents.Add(eventType);
        }

        public void ClearEvents()
        {
            QueuedEvents.Clear();
        }
    }
}
