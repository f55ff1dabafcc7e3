using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// The flat list the GUI shows: tracks, their results and "show all" items, in the order added.
    /// The GUI sorts it with the view's comparer.
    /// </summary>
    public class TracksAndSearchResultsCollection : ISearchResultCollection
    {
        #region Private members

        private ObservableCollection<object> items;
        /// <summary>
        /// Tracks added since the last FetchNewTracks.
        /// </summary>
        private List<SearchResultsTrack> newTracks;

        #endregion

        public TracksAndSearchResultsCollection()
        {
            this.items = new ObservableCollection<object>();
            this.newTracks = new List<SearchResultsTrack>();
        }

        public ObservableCollection<object> GetObservableCollection()
        {
            return this.items;
        }

        /// <summary>
        /// Hands out the tracks added since the last call, once.
        /// </summary>
        public List<SearchResultsTrack> FetchNewTracks()
        {
            List<SearchResultsTrack> result = this.newTracks;
            this.newTracks = new List<SearchResultsTrack>();
            return result;
        }

        /// <summary>
        /// Empties the list and lets the view add its fixed tracks again.
        /// </summary>
        public void ResetSearchResults(ISearchResultView view)
        {
            this.items.Clear();
            this.newTracks.Clear();
            view.Reset();
        }

        #region ISearchResultCollectionImplementation

        public void AddTrack(ITrack track)
        {
            this.items.Add(track);
            SearchResultsTrack searchResultsTrack = track as SearchResultsTrack;
            if (searchResultsTrack != null)
            {
                this.newTracks.Add(searchResultsTrack);
            }
        }

        public void AddSearchResult(ISearchResult searchResult)
        {
            this.items.Add(searchResult);
        }

        public void AddShowAllItem(ShowAllResultsOfTrackItem showAllItem)
        {
            this.items.Add(showAllItem);
        }

        public void Remove(object item)
        {
            this.items.Remove(item);
        }

        #endregion
    }
}
