/*
 * Plays a node's timelines either one after another or as a single random pick, and finishes the
 * node according to the timelines' status. OnInitialize must run first. It resolves the references
 * and snapshots each timeline's own event handlers, with the snapshots kept in the same order as
 * the resolved timelines. OnEnter starts playback, OnUpdateState polls the current timeline to
 * advance or finish, skips reach the timeline only in sequence mode, and OnExit stops playback.
 * Each timeline's handler list holds its own handlers plus exactly one copy of each settings
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Moon.Core;
using Moon.Timeline;
using UnityEngine;

namespace Moon.InteractionGraph
{
  public enum TimelineNodeMode
  {
    Sequence,
    Random
  }

  public class TimelineNode : InteractionNode
  {
    public List<MoonReference<MoonTimeline>> Timelines;
    public TimelineNodeMode Mode;
    /// <summary>
    /// The clearing happens inside RefreshResolvedTimelines, which OnInitialize calls.
    /// </summary>
    public bool ClearResolvedTimelinesOnEnter;

    private List<MoonTimeline> m_resolvedTimelines;
    private List<MoonTimeline> ResolvedTimelines
    {
      get
      {
        return m_resolvedTimelines;
      }
    }

    /// <summary>
    /// m_timelineIndx selects the current timeline, and m_timelinePrevPlayedIndx is the timeline
    /// played before it, or -1 after OnExit. Both start at 0, so on a first entry they match and
    /// nothing is stopped.
    /// </summary>
    private int m_timelineIndx;
    private int m_timelinePrevPlayedIndx;
    /// <summary>
    /// Entry i is the handler snapshot for resolved timeline i.
    /// </summary>
    private List<List<IInteractionGraphEventHandler>> m_eventHandlersPerTimeline;

    /// <summary>
    /// Every read stops the previously played timeline whenever the index has moved away from it. A
    /// read returns null for an empty list or an out-of-range index. Example with three timelines:
    /// prev 1 and index 2 stops timeline 1 and returns timeline 2, while index 3 returns null.
    /// </summary>
    private MoonTimeline CurrentTimeline
    {
      get
      {
        if(ResolvedTimelines.Count <= 0 || m_timelineIndx < 0 || m_timelineIndx >= ResolvedTimelines.Count)
        {
          return null;
        }

        if(m_timelinePrevPlayedIndx > -1 && m_timelineIndx != m_timelinePrevPlayedIndx)
        {
          ResolvedTimelines[m_timelinePrevPlayedIndx].Stop();
        }
        return ResolvedTimelines[m_timelineIndx];
      }
    }

    /// <summary>
    /// Sorts the serialized Timelines list in place by Id, then appends each reference that has a
    /// value and whose Id has not been resolved yet. Without the clear flag, earlier entries stay
    /// in front: a resolved list of [5] with references [7, 3, 5] becomes [5, 3, 7].
    /// </summary>
    protected void RefreshResolvedTimelines()
    {
      Timelines.Sort((x, y) => x.Id.CompareTo(y.Id));

      if(m_resolvedTimelines == null)
      {
        m_resolvedTimelines = new List<MoonTimeline>();
      }

      if(ClearResolvedTimelinesOnEnter)
      {
        m_resolvedTimelines.Clear();
      }

      for(int i = 0; i < Timelines.Count; i++)
      {
        if(Timelines[i].HasValue && !m_resolvedTimelines.Exists(x => x.Id == Timelines[i].Id))
        {
          m_resolvedTimelines.Add(Timelines[i].Value);
        }
      }
    }

    protected override void OnEnter(InteractionGraphContext context)
    {
      // Each resolved timeline's own handlers gain the settings handlers, so that they hear its
      // skips.
      for(int i = 0; i < ResolvedTimelines.Count; i++)
      {
        CollectExternalEventHandlers(ResolvedTimelines[i].InteractionGraphEventHandlers);
      }

      switch(Mode)
      {
        case TimelineNodeMode.Sequence:
          // The index starts at 0 and OnExit resets it to 0, so the first timeline plays; an empty
          // list finishes the node at once.
          if(CurrentTimeline != null)
          {
            CurrentTimeline.Play();
          }
          else
          {
            Finish();
          }
          break;

        case TimelineNodeMode.Random:
          if(ResolvedTimelines.Count > 0)
          {
            // Range with integers excludes the upper bound, so the pick is always a valid index.
            // The pick becomes CurrentTimeline, which updates watch.
            m_timelineIndx = UnityEngine.Random.Range(0, ResolvedTimelines.Count);
            ResolvedTimelines[m_timelineIndx].Play();
          }
          else
          {
            Finish();
          }
          break;
      }
    }

    protected override void OnUpdateState(InteractionGraphContext context)
    {
      if(CurrentTimeline != null)
      {
        switch(Mode)
        {
          case TimelineNodeMode.Sequence:
            switch(CurrentTimeline.TimelineStatus)
            {
              // Inactive means the timeline ran past its last event or was stopped, so the node
              // moves to the next one. Sequence mode finishes only on MarkedAsFinished; past the
              // last timeline CurrentTimeline is null and later updates do nothing.
              case InteractionTimelineStatus.Inactive:
                m_timelinePrevPlayedIndx = m_timelineIndx;
                m_timelineIndx++;

                if(CurrentTimeline != null)
                {
                  // The next timeline's handlers are rebuilt from its snapshot plus the settings
                  // handlers before it plays.
                  CacheEventHandlers(CurrentTimeline, CurrentTimeline.InteractionGraphEventHandlers);

                  // Other timeline types stay unplayed while IsPausedByForeignCaller is set; if
                  // such a timeline's status is Inactive, the next update moves past it.
                  if(CurrentTimeline.TimelineType == InteractionTimelineType.PlayOverOtherTimelines)
                  {
                    CurrentTimeline.Play();
                  }
                  else
                  {
                    if(!CurrentTimeline.IsPausedByForeignCaller)
                    {
                      CurrentTimeline.Play();
                    }
                  }
                }
                break;

              case InteractionTimelineStatus.Playing:
                break;

              // A timeline becomes MarkedAsFinished when it starts its EndEventIndex event, before
              // its last event has ended.
              case InteractionTimelineStatus.MarkedAsFinished:
                Finish();
                break;
            }
            break;

          case TimelineNodeMode.Random:
            switch(CurrentTimeline.TimelineStatus)
            {
              // Random mode finishes only when the chosen timeline becomes inactive.
              case InteractionTimelineStatus.Inactive:
                Finish();
                break;
            }
            break;
        }
      }
    }

    protected override void OnExit(InteractionGraphContext context)
    {
      switch(Mode)
      {
        case TimelineNodeMode.Sequence:
          if(CurrentTimeline != null)
          {
            CurrentTimeline.Stop();
          }
          // The next entry then starts at the first timeline, with no earlier one to stop.
          m_timelinePrevPlayedIndx = -1;
          m_timelineIndx = 0;
          break;

        case TimelineNodeMode.Random:
          if(ResolvedTimelines.Count > 0)
          {
            for(int i = 0; i < ResolvedTimelines.Count; i++)
            {
              if(ResolvedTimelines[i].TimelineStatus != InteractionTimelineStatus.Inactive)
              {
                ResolvedTimelines[i].Stop();
              }
            }
          }
          break;
      }
    }

    /// <summary>
    /// In sequence mode both skip methods behave the same way; in random mode they do nothing.
    /// Before the end event, the timeline sends SkipToNext to its handlers and starts its next
    /// event. At the end event, it sends SkipToCurrentEnd and restarts that event.
    /// </summary>
    protected override void OnSkipToNextEvent()
    {
      switch(Mode)
      {
        case TimelineNodeMode.Sequence:
          if(CurrentTimeline != null)
          {
            if(CurrentTimeline.TimelineStatus != InteractionTimelineStatus.MarkedAsFinished)
            {
              CurrentTimeline.CompleteCurrentEvent();
            }
            else
            {
              CurrentTimeline.SkipToEndEvent();
            }
          }
          break;
      }
    }

    /// <summary>
    /// The event that reaches the handlers depends on the timeline's status, not on which skip
    /// arrived.
    /// </summary>
    protected override void OnSkipToCurrentEndEvent()
    {
      switch(Mode)
      {
        case TimelineNodeMode.Sequence:
          if(CurrentTimeline != null)
          {
            if(CurrentTimeline.TimelineStatus != InteractionTimelineStatus.MarkedAsFinished)
            {
              CurrentTimeline.CompleteCurrentEvent();
            }
            else
            {
              CurrentTimeline.SkipToEndEvent();
            }
          }
          break;
      }
    }

    /// <summary>
    /// The timeline is matched to the snapshot of its own handlers taken at initialisation; its list
    /// becomes that snapshot with the external handlers added. A timeline without a snapshot has its
    /// list rebuilt with the external handlers alone, and stored.
    /// </summary>
    private void CacheEventHandlers(MoonTimeline timeline, List<IInteractionGraphEventHandler> eventHandlers)
    {
      if(eventHandlers == null)
      {
        return;
      }

      if(m_eventHandlersPerTimeline == null)
      {
        m_eventHandlersPerTimeline = new List<List<IInteractionGraphEventHandler>>();
      }

      int index = -1;
      // Timelines are compared by reference at each snapshot index, and after OnInitialize every
      // resolved timeline has a snapshot, so it is found.
      for(int i = 0; i < m_eventHandlersPerTimeline.Count; i++)
      {
        if(ResolvedTimelines[i] == timeline)
        {
          index = i;
        }
      }

      if(index == -1)
      {
        eventHandlers.Clear();
        CollectExternalEventHandlers(eventHandlers);

        //We add here because at init m_eventHandlersPerTimeline adds timeline event handlers. If we do a copy instead then other nodes abnormal timelines are not handled.
        m_eventHandlersPerTimeline.Add(eventHandlers);
      }
      else
      {
        // Starting from the snapshot drops anything added to the live list since initialisation.
        timeline.InteractionGraphEventHandlers.Clear();
        timeline.InteractionGraphEventHandlers.AddRange(m_eventHandlersPerTimeline[index]);
        CollectExternalEventHandlers(timeline.InteractionGraphEventHandlers);
      }
    }

    /// <summary>
    /// Every copy of each settings handler is removed by reference before the lists are appended,
    /// so repeating the call adds nothing. For example, [h, s, s] with settings [s] becomes [h] and
    /// then [h, s]. Context.Settings is read without a null check, and a null InteractionSettings
    /// is skipped.
    /// </summary>
    protected override void CollectExternalEventHandlers(List<IInteractionGraphEventHandler> interactionGraphEventHandlers)
    {
      if(interactionGraphEventHandlers == null)
      {
        return;
      }

      //prevent stacking
      for(int i = 0; i < Context.Settings.Event.Count; i++)
      {
        interactionGraphEventHandlers.RemoveAll(x => x == Context.Settings.Event[i]);
      }

      if(InteractionSettings != null)
      {
        for(int i = 0; i < InteractionSettings.Event.Count; i++)
        {
          interactionGraphEventHandlers.RemoveAll(x => x == InteractionSettings.Event[i]);
        }
      }

      //collect them back
      interactionGraphEventHandlers.AddRange(Context.Settings.Event);

      if(InteractionSettings != null)
      {
        interactionGraphEventHandlers.AddRange(InteractionSettings.Event);
      }
    }

    /// <summary>
    /// Takes a snapshot of each timeline's own handlers, in the resolved order, for CacheEventHandlers.
    /// </summary>
    protected override void OnInitialize(InteractionGraphContext context)
    {
      RefreshResolvedTimelines();

      if(m_eventHandlersPerTimeline == null)
      {
        m_eventHandlersPerTimeline = new List<List<IInteractionGraphEventHandler>>();
      }
      m_eventHandlersPerTimeline.Clear();

      for(int i = 0; i < ResolvedTimelines.Count; i++)
      {
        // Each snapshot is a new list, so later changes to the timeline's live list do not reach
        // it.
        m_eventHandlersPerTimeline.Add(new List<IInteractionGraphEventHandler>(ResolvedTimelines[i].InteractionGraphEventHandlers));
      }
    }
  }
}
