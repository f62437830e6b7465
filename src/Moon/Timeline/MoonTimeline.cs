using System.Collections.Generic;
using Moon.InteractionGraph;
using UnityEngine;

namespace Moon.Timeline
{
    /// <summary>
    /// Plays its events one after another, each for its duration in the frames' time. Reaching the end
    /// event marks the timeline as finished; ending its last event makes it inactive. The handlers in
    /// InteractionGraphEventHandlers hear the skips that it is given.
    /// </summary>
    public class MoonTimeline : MonoBehaviour
    {
        public List<float> EventDurations = new List<float>();

        public int EndEventIndex;

        public InteractionTimelineType TimelineType;

        public bool IsPausedByForeignCaller;

        public List<IInteractionGraphEventHandler> InteractionGraphEventHandlers = new List<IInteractionGraphEventHandler>();

        private InteractionTimelineStatus m_timelineStatus;

        private int m_currentEvent;

        private float m_eventTime;

        public InteractionTimelineStatus TimelineStatus => m_timelineStatus;

        /// <summary>
        /// The Id that a MoonReference to this timeline reports.
        /// </summary>
        public int Id => GetInstanceID();

        public void Play()
        {
            m_timelineStatus = InteractionTimelineStatus.Playing;
            StartEvent(0);
        }

        public void Stop()
        {
            m_timelineStatus = InteractionTimelineStatus.Inactive;
        }

        public void CompleteCurrentEvent()
        {
            Notify(InteractionEvent.SkipToNext);
            StartEvent(m_currentEvent + 1);
        }

        public void SkipToEndEvent()
        {
            Notify(InteractionEvent.SkipToCurrentEnd);
            StartEvent(EndEventIndex);
        }

        private void Update()
        {
            if (m_timelineStatus == InteractionTimelineStatus.Inactive)
            {
                return;
            }

            m_eventTime += Time.deltaTime;
            if (m_eventTime >= EventDurations[m_currentEvent])
            {
                StartEvent(m_currentEvent + 1);
            }
        }

        /// <summary>
        /// An inactive timeline starts no event.
        /// </summary>
        private void StartEvent(int index)
        {
            if (m_timelineStatus == InteractionTimelineStatus.Inactive)
            {
                return;
            }

            m_currentEvent = index;
            m_eventTime = 0f;
            if (index >= EventDurations.Count)
            {
                m_timelineStatus = InteractionTimelineStatus.Inactive;
            }
            else if (index == EndEventIndex)
            {
                m_timelineStatus = InteractionTimelineStatus.MarkedAsFinished;
            }
        }

        private void Notify(InteractionEvent interactionEvent)
        {
            foreach (IInteractionGraphEventHandler handler in InteractionGraphEventHandlers)
            {
                handler.ReactToEvent(interactionEvent);
            }
        }
    }
}
