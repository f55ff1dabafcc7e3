// Stand-in (stubs/SearchMusicNative): the store's search (not rebuilt). It finds, on a thread of its own,
// the store's offers in CSMClipCatalogue (plugin "Amazon") for the searched albums of the artist: the albums
// and their tracks. Finding offers buys nothing. After StopSearch returns, the searches before it report nothing.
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
        private readonly object reportLock = new object();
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
                // Checked and reported under the lock StopSearch takes, so no report outlasts a stop.
                lock (this.reportLock)
                {
                    EventHandler<AmazonSearchEventArgs> handler = OnSearchResults;
                    if (handler != null && items.Count > 0 && search == this.generation)
                    {
                        handler(this, new AmazonSearchEventArgs(items));
                    }
                }
            });
        }

        /// <summary>
        /// Ends the running searches: those that have not reported yet report nothing.
        /// </summary>
        public void StopSearch()
        {
            lock (this.reportLock)
            {
                this.generation++;
            }
        }

        /// <summary>
        /// Reports the searches made since the last report; the stand-in has no usage statistics to report to.
        /// </summary>
        public void UpdateAmazonUsageStatistics()
        {
        }
    }
}
