using System;
using System.Collections.Generic;
using ManagedInterfaces;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using BelsaTra;

namespace SearchMusic
{
    /// <summary>
    /// Sorting criterion for SearchResults in all tracks view.
    /// </summary>
    public class AllTracksViewSort : SearchResultSortBase
    {
        protected override int CompareTracks(ITrack a, ITrack b)
        {
            return a.CompareTo(b);
        }
    }


    /// <summary>
    /// Track grouping when showing all tracks of a search result.
    /// </summary>
    public class AllTracksView : ISearchResultView
    {
        #region Private members

        string m_genericTrackName;
        ISearchResultCollection m_tracksAndSearchResults;
        /// <summary>
        /// The dictionary maps a track to itself so an equal, newly built key can be swapped for
        /// the existing instance.
        /// </summary>
        Dictionary<SearchResultsTrack, SearchResultsTrack> m_tracks;
        ITrack m_trackAllArtists;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AllTracksView(ISearchResultCollection tracksAndSearchResults, string genericTrackName)
        {
            m_tracksAndSearchResults = tracksAndSearchResults;
            m_genericTrackName = genericTrackName;
            m_tracks = new Dictionary<SearchResultsTrack, SearchResultsTrack>();
        }

        #endregion

        #region ISearchResultViewImplementation

        /// <summary>
        /// Method is called if ResetSearchResults() has been called on the owner ISearchResultCollection
        /// </summary>
        public virtual void Reset()
        {
            m_tracks.Clear();
        }

        /// <summary>
        /// Method is called if SearchResultCollection has been added a new ISearchResult.
        /// </summary>
        public virtual void Add(ISearchResult searchResult)
        {
            SearchResultsTrack searchResultsTrack;
            AmazonSearchResult amazonSearchResult;
            searchResultsTrack = null;
            amazonSearchResult = null;
            amazonSearchResult = (searchResult as AmazonSearchResult);
            // Shop album results are ignored in this view.
            if (!(amazonSearchResult != null && amazonSearchResult.IsAlbum))
            {
                searchResultsTrack = (CreateSearchResultTrack(searchResult) as SearchResultsTrack);
                // A fresh track is built for every result and used only for the lookup. The first
                // equal track is registered and reused, so results with the same artist and title
                // share one track.
                if (!m_tracks.ContainsKey(searchResultsTrack))
                {
                    m_tracks.Add(searchResultsTrack, searchResultsTrack);
                    m_tracksAndSearchResults.AddTrack(searchResultsTrack);
                }
                searchResultsTrack = m_tracks[searchResultsTrack];
                searchResult.Track = searchResultsTrack;
                searchResultsTrack.AddSearchResult(searchResult, m_tracksAndSearchResults);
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
        protected virtual ITrack CreateSearchResultTrack(ISearchResult searchResult)
        {
            ITrack iTrack;
            if (!(searchResult is WrongSearchResult))
            {
                iTrack = new SearchResultsTrack(searchResult.Artist, searchResult.NormalizedTitle);
            }
            else
            {
                // Every WrongSearchResult goes into one track with the generic name. "ZZZZZ" as
                // the artist makes it sort after real artists under culture comparison.
                iTrack = new SearchResultsTrack("ZZZZZ", m_genericTrackName);
            }
            return iTrack;
        }

        #endregion
    }
}
