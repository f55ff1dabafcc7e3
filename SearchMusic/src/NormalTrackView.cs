using System;
using ManagedInterfaces;
using System.Runtime.InteropServices;

namespace SearchMusic
{
    /// <summary>
    /// Flat view that groups by artist only. Its title is always empty, so all results of one
    /// artist share one track.
    /// </summary>
    public class NormalTrackView : AllTracksView
    {
        public NormalTrackView(ISearchResultCollection tracksAndSearchResults)
            : base(tracksAndSearchResults, null)
        {

        }

        /// <summary>
        /// Defines whether search results should be grouped by tracks or added directly
        /// to the ISearchResultView. For example in AlbumView tracks are grouped, but in
        /// AllTracksView search results are added flat.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool GroupsByTracks()
        {
            bool flag;
            flag = false;
            return flag;
        }

        /// <summary>
        /// Creates and returns a new SearchResultsTrack object.
        /// </summary>
        protected override ITrack CreateSearchResultTrack(ISearchResult searchResult)
        {
            ITrack iTrack;
            if (String.IsNullOrEmpty(searchResult.Artist))
            {
                // Results with no artist are gathered under the "Unknown" artist. This avoids a
                // null key, because GetHashCode fails on a null artist.
                iTrack = new SearchResultsTrack("Unknown", string.Empty);
            }
            else
            {
                iTrack = new SearchResultsTrack(searchResult.Artist, string.Empty);
            }
            return iTrack;
        }
    }
}
