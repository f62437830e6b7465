/*
 * These tests check a timeline node in an interaction graph. Timeline builds a timeline from event
 * durations and an end-event index. Play puts the timelines on the graph's node in a given mode
 * and runs one half-second frame so playback has begun before assertions. The cases cover sequence
 * order, skips, merging of event handlers, random picks and references without a value.
 */
using System.Collections.Generic;
using Moon.Core;
using Moon.InteractionGraph;
using Moon.Timeline;
using UnityEngine;
using Xunit;

public class TimelineTests
{
    private static MoonTimeline Timeline(int endEvent, params float[] durations)
    {
        var timeline = new GameObject("Timeline").AddComponent<MoonTimeline>();
        timeline.EventDurations.AddRange(durations);
        timeline.EndEventIndex = endEvent;
        return timeline;
    }

    private static InteractionGraph Play(TimelineNodeMode mode, out TimelineNode node, params MoonTimeline[] timelines)
    {
        InteractionGraph graph = InteractionGraphTests.Graph(out node);
        node.Mode = mode;
        // The list is replaced, so only the timelines passed here are on the node.
        node.Timelines = new List<MoonReference<MoonTimeline>>();
        foreach (MoonTimeline timeline in timelines)
        {
            node.Timelines.Add(new MoonReference<MoonTimeline>(timeline));
        }

        Engine.RunFrame(0.5f);
        return graph;
    }

    [Fact]
    public void ASequencePlaysItsTimelinesOneAfterAnotherToTheNodesFinish()
    {
        MoonTimeline first = Timeline(-1, 1f);
        MoonTimeline second = Timeline(1, 1f, 1f);
        Play(TimelineNodeMode.Sequence, out TimelineNode node, first, second);
        // After Play's frame (0.5 s), only the first timeline plays.
        Assert.Equal((InteractionTimelineStatus.Playing, InteractionTimelineStatus.Inactive), (first.TimelineStatus, second.TimelineStatus));

        Engine.RunFrame(0.5f);
        Engine.RunFrame(0.5f);
        // At 1.5 s the first timeline, with end index -1, has gone inactive and the second has
        // taken over.
        Assert.Equal((InteractionTimelineStatus.Inactive, InteractionTimelineStatus.Playing), (first.TimelineStatus, second.TimelineStatus));

        Engine.RunFrame(0.5f);
        // One frame later, at 2.0 s, the second timeline, with end index 1, is marked finished,
        // and that completes the node.
        Assert.Equal(InteractionTimelineStatus.MarkedAsFinished, second.TimelineStatus);
        Assert.True(node.IsCompleted);
    }

    [Fact]
    public void AFirstSkipCompletesTheEventAndASkipOnAFinishedTimelineJumpsToItsEnd()
    {
        MoonTimeline timeline = Timeline(1, 10f, 10f, 10f);
        var heard = new Recorder();
        timeline.InteractionGraphEventHandlers.Add(heard);
        InteractionGraph graph = Play(TimelineNodeMode.Sequence, out TimelineNode node, timeline);

        // With 10 s events, only the skip can end the event this early.
        graph.GraphContext.Events.RaiseEvent(InteractionEvent.SkipToNext);
        Engine.RunFrame();
        Assert.Equal(InteractionTimelineStatus.MarkedAsFinished, timeline.TimelineStatus);
        Assert.True(node.IsCompleted);

        graph.GraphContext.Events.RaiseEvent(InteractionEvent.SkipToNext);
        Engine.RunFrame();
        // The first skip reaches the timeline's own handler as SkipToNext. The second, on a
        // timeline already marked finished, arrives as SkipToCurrentEnd.
        Assert.Equal(new[] { InteractionEvent.SkipToNext, InteractionEvent.SkipToCurrentEnd }, heard.Events);
    }

    [Fact]
    public void EachTimelineKeepsItsOwnHandlersBesideTheNodesAndTheSettingsStayAsTheyAre()
    {
        MoonTimeline first = Timeline(-1, 1f);
        MoonTimeline second = Timeline(5, 10f);
        var own = new Recorder();
        var settings = new Recorder();
        second.InteractionGraphEventHandlers.Add(own);
        InteractionGraphTests.Graph(out TimelineNode node);
        node.InteractionSettings.Event.Add(settings);
        node.Timelines = new List<MoonReference<MoonTimeline>> { new MoonReference<MoonTimeline>(first), new MoonReference<MoonTimeline>(second) };

        // Two one-second frames end the first timeline's single event so that the second starts.
        Engine.RunFrame(1f);
        Engine.RunFrame(1f);

        Assert.Equal(InteractionTimelineStatus.Playing, second.TimelineStatus);
        // The node's settings handler is added to each timeline after that timeline's own
        // handlers. The settings list itself keeps only its one entry.
        Assert.Equal(new[] { settings }, node.InteractionSettings.Event);
        Assert.Equal(new[] { settings }, first.InteractionGraphEventHandlers);
        Assert.Equal(new[] { own, settings }, second.InteractionGraphEventHandlers);
    }

    [Fact]
    public void RandomModeWaitsOnThePickedTimelineAndFinishesAtOnceWithNone()
    {
        // The pick is random: over ten entries, one that picks past the first timeline is all but certain.
        for (int i = 0; i < 10; i++)
        {
            MoonTimeline first = Timeline(5, 10f);
            MoonTimeline second = Timeline(5, 10f);

            Play(TimelineNodeMode.Random, out TimelineNode node, first, second);

            // Exactly one of the two timelines plays, and since its 10 s event has not ended, the
            // node stays open.
            Assert.Equal(1, (first.TimelineStatus == InteractionTimelineStatus.Playing ? 1 : 0) + (second.TimelineStatus == InteractionTimelineStatus.Playing ? 1 : 0));
            Assert.False(node.IsCompleted);
        }

        // With no timelines to pick, the node completes in the first frame.
        Play(TimelineNodeMode.Random, out TimelineNode empty);
        Assert.True(empty.IsCompleted);
    }

    [Fact]
    public void AReferenceWithoutAValueIsPassedOver()
    {
        MoonTimeline timeline = Timeline(5, 10f);

        // The null reference is skipped and the next timeline in the sequence plays.
        Play(TimelineNodeMode.Sequence, out TimelineNode node, null, timeline);

        Assert.Equal(InteractionTimelineStatus.Playing, timeline.TimelineStatus);
        Assert.False(node.IsCompleted);
    }

    /// <summary>
    /// Records each event in the order it arrives, so tests can compare the exact sequence.
    /// </summary>
    private class Recorder : IInteractionGraphEventHandler
    {
        public readonly List<InteractionEvent> Events = new List<InteractionEvent>();

        public void ReactToEvent(InteractionEvent eventType) => Events.Add(eventType);
    }
}
