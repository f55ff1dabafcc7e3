/*
 * Keeps every incoming search result, passes each one through a filter before showing it, and for
 * track-grouped views marks newly fetched tracks as hits and as wished. The filter starts from the
 * settings stored in the native business logic. Each later change to a filter property is written
 * back to that business logic and then the current view is refiltered. Album track data only
 * triggers a refilter when it belongs to the current album.
 */
using System;
using System.Collections.Generic;
using ManagedInterfaces;
using Wishlist;
using Utils;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections;

namespace SearchMusic
{
    partial class SearchResultProcessor
    {
        /// <summary>
        /// Holds every result received, whether or not the filter passed it, so GetTotalResultCount
        /// includes results hidden from the view.
        /// </summary>
        private List<ISearchResult> allResults;
        private SearchResultFilter filter;
        private TracksAndSearchResultsCollection tracksAndSearchResults;
        private IComparer tracksAndSearchResultsComparer;
        private ISearchResultView view;
        private CProxyToSearchMusicNativeBusinessLogic searchMusicBusinessLogic;
        private WishlistBusinessLogicInterface wishlistBL;
        private IAlbum currentAlbum;
        private ArtistSearchViewModel artistSearchView;
        private HitFinder hitFinder;

        public SearchResultProcessor(CProxyToSearchMusicNativeBusinessLogic searchMusicBusinessLogic, ITormeraInterfaces tormeraInterfaces, ArtistSearchViewModel artistSearchView)
        {
            allResults = new List<ISearchResult>();
            filter = new SearchResultFilter();
            tracksAndSearchResults = new TracksAndSearchResultsCollection();
            this.searchMusicBusinessLogic = searchMusicBusinessLogic;
            this.wishlistBL = tormeraInterfaces.getWishlistBussinessLogic();
            this.artistSearchView = artistSearchView;
            this.hitFinder = new HitFinder(searchMusicBusinessLogic.GetRTDBFilePath());
            filter.ExactMatch = searchMusicBusinessLogic.IsShowSearchResultsExactMatching();
            filter.ShowTracksFromMusicCollection = searchMusicBusinessLogic.IsTracksFromMusicCollectionAllowed();
            // Both values are cast to ushort to match the filter's property types.
            filter.MinBitrate = (ushort)this.searchMusicBusinessLogic.GetMinBitrateFilter();
            filter.Media = (ushort) this.searchMusicBusinessLogic.GetMediaTypeFilter();
            // Attached only after the four settings are copied, so those initial assignments do
            // not reach filter_PropertyChanged and are not written back.
            filter.PropertyChanged += filter_PropertyChanged;
            Reset();
        }

        public void AddNewSearchResults(List<ISearchResult> searchResult)
        {
            // Each result is stored before filtering, so a later refilter can still consider
            // results that were hidden at first.
            foreach (ISearchResult result in searchResult)
            {
                this.allResults.Add(result);
                AddSearchResultToView(result);
            }
            // Runs once per batch, after all results in it are added, rather than once per result.
            ProcessNewTracks();
        }

        public int GetTotalResultCount()
        {
            return allResults.Count;
        }

        public void AlbumTracksAvailable(IAlbum album)
        {
            // Reference comparison, so tracks for any album other than currentAlbum are ignored.
            if (album == currentAlbum)
            {
                RefilterCurrentView();
            }
        }

        public ObservableCollection<Object> TracksAndSearchResults
        {
            get
            {
                return this.tracksAndSearchResults.GetObservableCollection();
            }
        }

        public IComparer TracksAndSearchResultsComparer
        {
            get
            {
                return this.tracksAndSearchResultsComparer;
            }
        }

        public ISearchResultFilter Filter
        {
            get
            {
                return this.filter;
            }
        }

        private void AddSearchResultToView(ISearchResult searchResult)
        {
            if (FilterItem(searchResult))
            {
                view.Add(searchResult);
            }
        }

        private bool FilterItem(ISearchResult searchResult)
        {
            return filter.FilterItem(searchResult);
        }

        private void ProcessNewTracks()
        {
            List<SearchResultsTrack> newTracks = null;
            // New tracks are fetched even when the view does not group by tracks, but hits and
            // wish flags are only updated in the grouped case.
            newTracks = tracksAndSearchResults.FetchNewTracks();
            if (view.GroupsByTracks())
            {
                UpdateHits(newTracks);
                UpdateWishedTracks(newTracks);
            }
        }

        private void UpdateHits(List<SearchResultsTrack> tracks)
        {
            hitFinder.Process(tracks);
        }

        private void UpdateWishedTracks(List<SearchResultsTrack> tracks)
        {
            SearchResultsTrack track = null;
            IList<TrackWish> trackWishes = null;

            track = null;
            // The wishlist is read once per call and reused for every track in the list.
            trackWishes = this.wishlistBL.RetrieveWishedTracks();

            foreach (SearchResultsTrack t in tracks)
            {
                track = t;
                // IsWished is always overwritten, so a track no longer matching any wish is reset
                // rather than keeping an old true value.
                track.IsWished = WishlistMatching.IsWished(track, trackWishes);
            }
        }

        private void filter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SearchResultFilter filter = null;
            // In the shown code this handler is only attached to this class's own
            // SearchResultFilter, so the cast matches that sender.
            filter = (SearchResultFilter)sender;
            // Property names are compared as plain strings, so a change to any other property
            // persists nothing but still refilters.
            if (e.PropertyName == "Media")
            {
                searchMusicBusinessLogic.SetMediaTypeFilter(filter.Media);
            }
            else if (e.PropertyName == "ExactMatch")
            {
                searchMusicBusinessLogic.ShowSearchResultsExactMatching(filter.ExactMatch);
            }
            else if (e.PropertyName == "MinBitrate")
            {
                searchMusicBusinessLogic.SetMinBitrateFilter(filter.MinBitrate);
            }
            else if (e.PropertyName == "ShowTracksFromMusicCollection")
            {
                searchMusicBusinessLogic.AllowTracksFromMusicCollection(filter.ShowTracksFromMusicCollection);
            }
            RefilterCurrentView();
        }
    }
}
