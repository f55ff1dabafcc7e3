// Stand-in (stubs/SearchMusicNative): the store's search (not rebuilt). It finds, on a thread of its own,
// the store's offers in CSMClipCatalogue (plugin "Amazon") for the searched albums of the artist: the albums
// and their tracks. Finding offers buys nothing. It keeps what was asked for and how often.
using System;
using System.Collections.Generic;
using System.Threading;

namespace AmazonPurchase
{
    /// <summary>
    /// Looks up the store's offers for albums of an artist.
    /// </summary>
    public class AmazonSearcher
    {
        private readonly List<string> searchedAlbums = new List<string>();
        private int searchCount;
        private int reportedSearches;
        private volatile int generation;

        /// <summary>
        /// Raised on the searcher's thread with the offers a search found.
        /// </summary>
        public event EventHandler<AmazonSearchEventArgs> OnSearchResults;

        /// <summary>
        /// Starts a search for the artist's albums (no artist: any artist's).
        /// </summary>
        public void SearchAlbumsAsync(string artist, List<string> albumTitles)
        {
            this.searchCount++;
            this.searchedAlbums.Clear();
            this.searchedAlbums.AddRange(albumTitles);
            List<string> albums = albumTitles.ConvertAll(CSMClipCatalogue.Fold);
            int search = this.generation;
            ThreadPool.QueueUserWorkItem(delegate
            {
                List<AmazonItem> items = new List<AmazonItem>();
                foreach (string[] offer in CSMClipCatalogue.Clips)
                {
                    AmazonItem item = offer[CSMClipCatalogue.Plugin] == CSMClipCatalogue.StorePlugin ? new AmazonItem(offer) : null;
                    if (item != null && albums.Contains(CSMClipCatalogue.Fold(item.Album))
                        && (string.IsNullOrEmpty(artist) || CSMClipCatalogue.Fold(artist) == CSMClipCatalogue.Fold(item.Artist)))
                    {
                        items.Add(item);
                    }
                }
                EventHandler<AmazonSearchEventArgs> handler = OnSearchResults;
                if (handler != null && items.Count > 0 && search == this.generation)
                {
                    handler(this, new AmazonSearchEventArgs(items));
                }
            });
        }

        /// <summary>
        /// Ends the running searches: those that have not reported yet report nothing.
        /// </summary>
        public void StopSearch()
        {
            this.generation++;
        }

        /// <summary>
        /// The album titles of the last search.
        /// </summary>
        public IList<string> SearchedAlbums { get { return this.searchedAlbums; } }

        /// <summary>
        /// Reports the searches made since the last report.
        /// </summary>
        public void UpdateAmazonUsageStatistics()
        {
            this.reportedSearches = this.searchCount;
        }

        public int ReportedSearches { get { return this.reportedSearches; } }
    }
}
