/*
 * Lists the graph events; a MoonTimeline sends SkipToNext and SkipToCurrentEnd to its handlers.
 */
namespace Moon.InteractionGraph
{
  public enum InteractionEvent
  {
    SkipToNext = 0,
    Interrupt = 1,
    SkipToCurrentEnd = 2
  }
}
