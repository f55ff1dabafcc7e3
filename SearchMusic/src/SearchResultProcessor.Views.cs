using System;
using System.Collections;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// The half of SearchResultProcessor that chooses the view and rebuilds the shown list.
    /// </summary>
    partial class SearchResultProcessor
    {
        /// <summary>
        /// Title of the track that gathers the results the engine marked as not belonging to the search.
        /// </summary>
        private string genericTrackName = String.Empty;

        /// <summary>
        /// Drops every result and shows the all-tracks view, empty.
        /// </summary>
        /// <remarks>
        /// This and RefilterCurrentView lock the processor, as the model does around each batch of results.
        /// </remarks>
        public void Reset()
        {
            lock (this)
            {
                this.allResults.Clear();
                SetView(new AllTracksView(this.tracksAndSearchResults, this.genericTrackName), new AllTracksViewSort(), null);
                this.tracksAndSearchResults.ResetSearchResults(this.view);
            }
        }

        /// <summary>
        /// Rebuilds the shown list from every kept result through the current view and filter.
        /// </summary>
        public void RefilterCurrentView()
        {
            lock (this)
            {
                this.tracksAndSearchResults.ResetSearchResults(this.view);
                foreach (ISearchResult result in this.allResults)
                {
                    AddSearchResultToView(result);
                }
                ProcessNewTracks();
            }
        }

        /// <summary>
        /// Shows the results under the numbered tracks of the album.
        /// </summary>
        public void SwitchToAlbumView(IAlbum selectedAlbum)
        {
            SetView(new AlbumView(this.tracksAndSearchResults, selectedAlbum), new AlbumViewSort(), selectedAlbum);
            RefilterCurrentView();
        }

        /// <summary>
        /// Shows the results of all albums, grouped by track.
        /// </summary>
        public void SwitchToAlbumAllView()
        {
            SetView(new AllTracksView(this.tracksAndSearchResults, this.genericTrackName), new AllTracksViewSort(), null);
            RefilterCurrentView();
        }

        /// <summary>
        /// Shows the results grouped by artist only.
        /// </summary>
        public void SwitchToNormalTrackView()
        {
            SetView(new NormalTrackView(this.tracksAndSearchResults), new AllTracksViewSort(), null);
            RefilterCurrentView();
        }

        /// <summary>
        /// Shows the results as a flat list of tracks: the all-tracks view.
        /// </summary>
        public void SwitchToFlatTrackView()
        {
            SwitchToAlbumAllView();
        }

        private void SetView(ISearchResultView newView, IComparer comparer, IAlbum album)
        {
            this.view = newView;
            this.tracksAndSearchResultsComparer = comparer;
            this.currentAlbum = album;
        }
    }
}
