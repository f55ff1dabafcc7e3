/*
 * Holds the name of a wished artist, set once in the constructor and read through Artist.
 */
namespace Wishlist
{
    /// <summary>
    /// A wished artist.
    /// </summary>
    public class ArtistWish
    {
        #region members
        private readonly string artist;
        #endregion

        public ArtistWish(string artist)
        {
            this.artist = artist;
        }

        public string Artist { get { return this.artist; } }
    }
}
