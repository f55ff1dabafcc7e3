using System;
using System.Collections.Generic;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// The results of one track. Per plugin only the first maxResultsPerPlugin results are shown
    /// (in the list and in the track's SearchResults); the rest wait behind one "show all" item
    /// until the user asks for them. A limit of 0 or less shows every result.
    /// </summary>
    public class LimitedResultCollection
    {
        #region Private members

        private int maxResultsPerPlugin;
        private Dictionary<string, int> shownPerPlugin;
        private List<ISearchResult> heldBack;
        private ShowAllResultsOfTrackItem showAllItem;
        private bool showAll;

        #endregion

        public LimitedResultCollection(int maxResultsPerPlugin)
        {
            this.maxResultsPerPlugin = maxResultsPerPlugin;
            this.shownPerPlugin = new Dictionary<string, int>();
            this.heldBack = new List<ISearchResult>();
            this.showAllItem = null;
            this.showAll = false;
        }

        /// <summary>
        /// Shows the result, or holds it back once its plugin reached the limit.
        /// </summary>
        public void Add(ISearchResult searchResult, ISearchResultCollection collection)
        {
            string plugin = searchResult.Plugin ?? string.Empty;
            int shown = 0;
            this.shownPerPlugin.TryGetValue(plugin, out shown);
            if (this.showAll || this.maxResultsPerPlugin <= 0 || shown < this.maxResultsPerPlugin)
            {
                this.shownPerPlugin[plugin] = shown + 1;
                Show(searchResult, collection);
            }
            else
            {
                this.heldBack.Add(searchResult);
                if (this.showAllItem == null)
                {
                    this.showAllItem = new ShowAllResultsOfTrackItem(searchResult.Track, collection);
                    collection.AddShowAllItem(this.showAllItem);
                }
            }
        }

        /// <summary>
        /// Shows every held-back result; later results are shown without limit.
        /// </summary>
        public void AddAllResults(ISearchResultCollection collection)
        {
            this.showAll = true;
            foreach (ISearchResult searchResult in this.heldBack)
            {
                Show(searchResult, collection);
            }
            this.heldBack.Clear();
            this.showAllItem = null;
        }

        /// <summary>
        /// Adds the result to the shown list and to its track's results.
        /// </summary>
        private static void Show(ISearchResult searchResult, ISearchResultCollection collection)
        {
            collection.AddSearchResult(searchResult);
            ((SearchResultsTrack)searchResult.Track).SearchResults.Add(searchResult);
        }
    }
}
