using System;

namespace SearchMusic
{
    /// <summary>
    /// The query for the tracks of one release.
    /// </summary>
    public sealed partial class TracksRetriever
    {
        /// <summary>
        /// The tracks of the release SearchedItem as SearchResultsTrack[], numbered from 1.
        /// </summary>
        /// <remarks>Minimal until the artist search is written (issue 4).</remarks>
        protected sealed override unsafe object DoSpecificWork(global::CMusicBrainz* musicBrainz)
        {
            throw new NotSupportedException("The tracks query is not written yet.");
        }
    }
}
