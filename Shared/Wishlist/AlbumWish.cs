/*
 * Holds a wished album's artist and title, both fixed in the constructor, and a list of its tracks
 * that starts empty.
 */
using System.Collections.Generic;

namespace Wishlist
{
    /// <summary>
    /// A wished album with the tracks it holds.
    /// </summary>
    public class AlbumWish
    {
        #region members
        private readonly string artist;
        private readonly string title;
        private readonly List<TrackWish> tracks = new List<TrackWish>();
        #endregion

        public AlbumWish(string artist, string title)
        {
            this.artist = artist;
            this.title = title;
        }

        public string Artist { get { return this.artist; } }

        public string Title { get { return this.title; } }

        /// <summary>
        /// Returns the field's own list, so callers change the album's tracks through it even
        /// though the field is readonly.
        /// </summary>
        public IList<TrackWish> Tracks { get { return this.tracks; } }
    }
}
