using System;
using System.Collections.Generic;
using Wishlist;

namespace SearchMusic
{
    /// <summary>
    /// Decides whether a shown track is on the wishlist.
    /// </summary>
    public static class WishlistMatching
    {
        /// <summary>
        /// A track is wished when a wish has its title and, unless the wish names no artist, its
        /// artist, both ignoring case.
        /// </summary>
        public static bool IsWished(SearchResultsTrack track, IList<TrackWish> wishes)
        {
            foreach (TrackWish wish in wishes)
            {
                if (String.Compare(track.Title, wish.Title, true) == 0
                    && (String.IsNullOrEmpty(wish.Artist) || String.Compare(track.Artist, wish.Artist, true) == 0))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
