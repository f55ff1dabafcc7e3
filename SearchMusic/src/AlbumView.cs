using System;
using System.Runtime.InteropServices;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// Sorting criterion for SearchResults for Album view.
    /// </summary>
    public class AlbumViewSort : SearchResultSortBase
    {
        /// <summary>
        /// Album view orders tracks only by their position on the album, so tracks with the same
        /// sequence number compare as equal.
        /// </summary>
        protected override int CompareTracks(ITrack a, ITrack b)
        {
            return a.SequenceNumber.CompareTo(b.SequenceNumber);
        }
    }


    /// <summary>
    /// Track grouping when showing results in Album view
    /// </summary>
    public class AlbumView : ISearchResultView
    {
        #region Private members

        private IAlbum m_album;
        private ISearchResultCollection m_tracksAndSearchResults;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AlbumView(ISearchResultCollection tracksAndSearchResults, IAlbum album)
        {
            m_album = album;
            m_tracksAndSearchResults = tracksAndSearchResults;
        }

        #endregion

        #region ISearchResultViewImplementation

        /// <summary>
        /// Method is called if ResetSearchResults() has been called on the owner ISearchResultCollection
        /// </summary>
        public virtual void Reset()
        {
            // Only numbered tracks are listed, but every track, numbered or not, has its results
            // cleared.
            foreach (ITrack track in m_album.Tracks)
            {
                if (track.SequenceNumber > 0)
                {
                    m_tracksAndSearchResults.AddTrack(track);
                }
                ((SearchResultsTrack)track).ResetSearchResults();
            }
        }

        /// <summary>
        /// Method is called if SearchResultCollection has been added a new ISearchResult.
        /// </summary>
        /// <param name="searchResult"></param>
        public virtual void Add(ISearchResult searchResult)
        {
            AmazonSearchResult amazonSearchResult;
            bool isAlbumResult;
            amazonSearchResult = null;
            amazonSearchResult = (searchResult as AmazonSearchResult);
            isAlbumResult = amazonSearchResult != null && amazonSearchResult.IsAlbum;
            // A single-track shop result from a different album is dropped. Album must be non-null
            // here, or Equals throws.
            if (amazonSearchResult != null && !amazonSearchResult.IsAlbum && !amazonSearchResult.Album.Equals(m_album.Album))
            {
                return;
            }
            SearchResultsTrack searchResultsTrack;
            searchResultsTrack = CreateSearchResultTrack(searchResult);
            foreach (ITrack track in m_album.Tracks)
            {
                SearchResultsTrack albumTrack;
                albumTrack = (SearchResultsTrack)track;
                // Album results can only attach to the track with sequence number 0; track results
                // can only attach to numbered tracks.
                if (isAlbumResult && albumTrack.SequenceNumber != 0)
                {
                    continue;
                }
                if (!isAlbumResult && albumTrack.SequenceNumber == 0)
                {
                    continue;
                }
                // The result joins the first album track that matches the temporary track. If no
                // track matches, the result is discarded.
                if (FavIconHelper.AreEqual(searchResultsTrack, albumTrack))
                {
                    searchResult.Track = albumTrack;
                    albumTrack.AddSearchResult(searchResult, m_tracksAndSearchResults);
                    break;
                }
            }
        }

        /// <summary>
        /// Defines whether search results should be grouped by tracks or added directly
        /// to the ISearchResultView. For example in AlbumView tracks are grouped, but in
        /// AllTracksView search results are added flat.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GroupsByTracks()
        {
            bool flag;
            flag = true;
            return flag;
        }
        #endregion

        #region Private members

        /// <summary>
        /// Creates and returns a new SearchResultsTrack object.
        /// </summary>
        private SearchResultsTrack CreateSearchResultTrack(ISearchResult searchResult)
        {
            SearchResultsTrack searchResultsTrack;
            searchResultsTrack = new SearchResultsTrack(searchResult.Artist, searchResult.NormalizedTitle);
            return searchResultsTrack;
        }

        #endregion
    }
}
