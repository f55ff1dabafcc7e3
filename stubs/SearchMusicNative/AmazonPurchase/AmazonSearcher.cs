// Stand-in (stubs/SearchMusicNative): the store's search (not rebuilt). It has no catalogue, so it
// finds no offers; it keeps what was asked for and how often.
using System.Collections.Generic;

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

        /// <summary>
        /// Starts a search for the artist's albums.
        /// </summary>
        public void SearchAlbumsAsync(string artist, List<string> albumTitles)
        {
            this.searchCount++;
            this.searchedAlbums.Clear();
            this.searchedAlbums.AddRange(albumTitles);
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
