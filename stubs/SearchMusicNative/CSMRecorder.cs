// Stand-in (stubs/SearchMusicNative): the program's recording engine (not rebuilt). It takes a
// recording job for a found track with the tags to write, and keeps the item's state processing until
// the job is cancelled; it records nothing.
using System;
using System.Collections.Generic;
using TormeraItems;
using TormeraItems.TagWriter;

/// <summary>
/// The recording engine: the jobs it holds, each with its tags.
/// </summary>
public static unsafe class CSMRecorder
{
    private static readonly object s_lock = new object();
    private static readonly Dictionary<ManagedTormeraItemState, TrackTags> s_jobs = new Dictionary<ManagedTormeraItemState, TrackTags>();

    /// <summary>
    /// Takes a recording job; the item's state processes until a cancel request. A new job for an
    /// item replaces its running one.
    /// </summary>
    public static void Record(CSMTrackItem* item, ManagedTormeraItemState state, TrackTags tags, bool video)
    {
        if (item == null || state == null)
        {
            throw new ArgumentNullException(item == null ? "item" : "state");
        }
        lock (s_lock)
        {
            state.IsProcessing = true;
            state.ActionRequested += OnActionRequested;
            s_jobs[state] = tags;
        }
    }

    /// <summary>
    /// Ends the job of the item.
    /// </summary>
    private static void Finish(ManagedTormeraItemState state)
    {
        lock (s_lock)
        {
            if (s_jobs.Remove(state))
            {
                state.ActionRequested -= OnActionRequested;
                state.IsProcessing = false;
            }
        }
    }

    private static void OnActionRequested(object sender, EventArgs e)
    {
        ManagedTormeraItemState state = (ManagedTormeraItemState)sender;
        if (state.RequestedAction == ManagedTormeraItemState.Action.AC_CANCEL)
        {
            Finish(state);
        }
    }
}
