/*
 * The states of a timeline: inactive, playing, or marked as finished.
 */
namespace Moon.Timeline
{
    public enum InteractionTimelineStatus
    {
        Inactive,
        Playing,
        MarkedAsFinished
    }
}
