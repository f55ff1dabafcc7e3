/*
 * Describes one found recording as the result lists show it: where it came from (Plugin,
 * collection or Amazon flags), its media properties, and statistics such as views and likes, all
 * held as strings. Track links the result back to the row it is shown under. The search example
 * prints the Plugin of results that are not from the collection, the Rating of videos and the
 * Bitrate of everything else.
 */
using BelsaTra.ArtistBrowser;
using TormeraItems;

namespace ManagedInterfaces
{
    /// <summary>
    /// One found recording of a track: from the search engine, the music collection or a store.
    /// </summary>
    public interface ISearchResult
    {
        string Artist { get; set; }

        string Title { get; }

        void NormalizeTitle(TrackNameNormalizer normalizer);

        string NormalizedTitle { get; }

        string Plugin { get; }

        bool IsVideo { get; }

        bool IsSlideshow { get; }

        string ClipUID { get; }

        /// <summary>
        /// Carries the IsProcessing and RequestedAction state, so a cancel on this result goes
        /// through its RequestAction.
        /// </summary>
        ManagedTormeraItemState TormeraItem { get; }

        bool IsMusicCollectionSearchResult { get; }

        bool IsAmazonSearchResult { get; }

        string Path { get; }

        int Bitrate { get; }

        int Rating { get; }

        bool IsPlaying { get; set; }

        string DisplayName { get; }

        bool CanStartPlay { get; }

        string Duration { get; }

        int UserRating { get; }

        string UploadDate { get; }

        string NoOfViews { get; }

        string CommentCount { get; }

        string LikesCount { get; }

        string DislikesCount { get; }

        string Description { get; }

        string Categories { get; }

        string Tags { get; }

        string FullTitle { get; }

        string FavIcon { get; }

        string Display { get; }

        /// <summary>
        /// The track the result is shown under.
        /// </summary>
        ITrack Track { get; set; }

        string Price { get; }
    }
}
