/*
 * Whether a timeline plays normally or plays over other timelines.
 */
namespace Moon.Timeline
{
    public enum InteractionTimelineType
    {
        Normal,
        PlayOverOtherTimelines
    }
}
