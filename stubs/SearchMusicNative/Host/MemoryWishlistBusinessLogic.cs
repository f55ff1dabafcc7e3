// Stand-in (stubs/SearchMusicNative): the program's wishlist logic, which the host hands in. Keeps the
// wishes in memory; an album or track is one wish per artist and title, ignoring case.
using System;
using System.Collections.Generic;
using Wishlist;

/// <summary>
/// The wishlist, in memory.
/// </summary>
public class MemoryWishlistBusinessLogic : WishlistBusinessLogicInterface
{
    private readonly List<AlbumWish> albums = new List<AlbumWish>();
    private readonly List<TrackWish> tracks = new List<TrackWish>();

    public IList<AlbumWish> RetrieveWishedAlbums()
    {
        lock (this.albums) { return new List<AlbumWish>(this.albums); }
    }

    public IList<TrackWish> RetrieveWishedTracks()
    {
        lock (this.tracks) { return new List<TrackWish>(this.tracks); }
    }

    public void AddAlbumsToWishlist(IList<AlbumWish> wishes)
    {
        lock (this.albums)
        {
            foreach (AlbumWish wish in wishes)
            {
                if (this.albums.FindIndex(a => Same(a.Artist, a.Title, wish.Artist, wish.Title)) < 0)
                {
                    this.albums.Add(wish);
                }
            }
        }
    }

    public void RemoveAlbumsFromWishlist(IList<AlbumWish> wishes)
    {
        lock (this.albums)
        {
            foreach (AlbumWish wish in wishes)
            {
                this.albums.RemoveAll(a => Same(a.Artist, a.Title, wish.Artist, wish.Title));
            }
        }
    }

    public void AddTracksToWishlist(IList<TrackWish> wishes)
    {
        lock (this.tracks)
        {
            foreach (TrackWish wish in wishes)
            {
                if (this.tracks.FindIndex(t => Same(t.Artist, t.Title, wish.Artist, wish.Title)) < 0)
                {
                    this.tracks.Add(wish);
                }
            }
        }
    }

    public void RemoveTracksFromWishlist(IList<TrackWish> wishes)
    {
        lock (this.tracks)
        {
            foreach (TrackWish wish in wishes)
            {
                this.tracks.RemoveAll(t => Same(t.Artist, t.Title, wish.Artist, wish.Title));
            }
        }
    }

    private static bool Same(string artistA, string titleA, string artistB, string titleB)
    {
        return string.Equals(artistA ?? string.Empty, artistB ?? string.Empty, StringComparison.OrdinalIgnoreCase)
            && string.Equals(titleA, titleB, StringComparison.OrdinalIgnoreCase);
    }
}
