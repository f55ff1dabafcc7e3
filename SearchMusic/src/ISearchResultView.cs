using System;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// A way of grouping search results into the shown list (album, all tracks, by artist).
    /// </summary>
    public interface ISearchResultView
    {
        /// <summary>
        /// Called when the owner collection has been reset; adds the view's fixed tracks again.
        /// </summary>
        void Reset();

        /// <summary>
        /// Puts a result that passed the filter under its track.
        /// </summary>
        void Add(ISearchResult searchResult);

        /// <summary>
        /// True when results are grouped under tracks, which then get hit and wish marks.
        /// </summary>
        bool GroupsByTracks();
    }
}
