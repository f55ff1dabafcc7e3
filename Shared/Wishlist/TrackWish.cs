/*
 * Holds a wished track's artist and title, set once in the constructor and never changed
 * afterwards; a null is stored as given.
 */
namespace Wishlist
{
    /// <summary>
    /// A wished track.
    /// </summary>
    public class TrackWish
    {
        #region members
        private readonly string artist;
        private readonly string title;
        #endregion

        public TrackWish(string artist, string title)
        {
            this.artist = artist;
            this.title = title;
        }

        public string Artist { get { return this.artist; } }

        public string Title { get { return this.title; } }
    }
}
