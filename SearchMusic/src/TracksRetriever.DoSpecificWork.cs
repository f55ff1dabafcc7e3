using System;
using System.Collections.Generic;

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
        protected sealed override unsafe object DoSpecificWork(global::CMusicBrainz* musicBrainz)
        {
            List<SearchResultsTrack> tracks = new List<SearchResultsTrack>();
            // Columns: number, artist, title, length; in the release's order.
            foreach (string[] row in global::CMusicBrainz.Query(musicBrainz, "track", "release", SearchedItem))
            {
                if (row.Length >= 3)
                {
                    SearchResultsTrack track = new SearchResultsTrack(row[1], row[2]);
                    track.SequenceNumber = (ushort)(tracks.Count + 1);
                    tracks.Add(track);
                }
            }
            return tracks.ToArray();
        }
    }
}
