using System;

namespace SearchMusic
{
    /// <summary>
    /// The store's icon, and the match of a result's track with an album track.
    /// </summary>
    public static class FavIconHelper
    {
        /// <summary>
        /// The store's icon; empty while it is not available.
        /// </summary>
        public static string GetFavIcon()
        {
            return String.Empty;
        }

        /// <summary>
        /// True when both tracks have the same normalized title and, where both name an artist, the
        /// same artist, ignoring case. A missing artist (compilations) matches any artist.
        /// </summary>
        public static bool AreEqual(SearchResultsTrack a, SearchResultsTrack b)
        {
            if (String.Compare(a.NormalizedTitle, b.NormalizedTitle, true) != 0)
            {
                return false;
            }
            return String.IsNullOrEmpty(a.Artist) || String.IsNullOrEmpty(b.Artist)
                || String.Compare(a.Artist, b.Artist, true) == 0;
        }
    }
}
