/*
 * Declares reading the wished albums and tracks and adding or removing them in batches of
 * AlbumWish and TrackWish; the search example passes a MemoryWishlistBusinessLogic through
 * TormeraInterfaces.
 */
using System.Collections.Generic;

namespace Wishlist
{
    /// <summary>
    /// The user's wishlist of albums and tracks.
    /// </summary>
    public interface WishlistBusinessLogicInterface
    {
        IList<AlbumWish> RetrieveWishedAlbums();

        IList<TrackWish> RetrieveWishedTracks();

        void AddAlbumsToWishlist(IList<AlbumWish> albums);

        void RemoveAlbumsFromWishlist(IList<AlbumWish> albums);

        void AddTracksToWishlist(IList<TrackWish> tracks);

        void RemoveTracksFromWishlist(IList<TrackWish> tracks);
    }
}
