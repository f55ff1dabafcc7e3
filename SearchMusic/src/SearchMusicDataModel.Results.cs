using System;
using System.Collections.Generic;
using AmazonPurchase;
using IMusicOrganizer;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// The result intake: what the search engine, the music collection and the store find reaches the
    /// result processor.
    /// </summary>
    public partial class SearchMusicDataModel
    {
        /// <summary>
        /// The number of the current search; StopSearch counts it up, so batches of an earlier search
        /// are known.
        /// </summary>
        private int searchNumber;

        /// <summary>
        /// Asks the search engine for the tracks, by their artist and normalized title, for the search
        /// of the given number.
        /// </summary>
        private unsafe void StartSearchForTracks(SearchResultsTrack[] tracks, int search)
        {
            string[] artists = new string[tracks.Length];
            string[] titles = new string[tracks.Length];
            for (int i = 0; i < tracks.Length; ++i)
            {
                artists[i] = tracks[i].Artist;
                titles[i] = tracks[i].NormalizedTitle;
            }
            this.searchMusicBusinessLogic.SearchTracks(artists, titles, delegate(CSMTrackItem** items, int itemCount, MOTrackSearchResult** hits, int hitCount)
            {
                SearchMusicBusinessLogic_TracksFound(items, itemCount, hits, hitCount, search);
            });
        }

        /// <summary>
        /// One batch of the engine: the found tracks (a WrongSearchResult for those the engine marked as
        /// not belonging to the searched track) and the music collection's hits.
        /// </summary>
        private unsafe void SearchMusicBusinessLogic_TracksFound(CSMTrackItem** items, int itemCount, MOTrackSearchResult** hits, int hitCount, int search)
        {
            List<ISearchResult> results = new List<ISearchResult>();
            for (int i = 0; i < hitCount; ++i)
            {
                results.Add(new MusicCollectionSearchResult(hits[i]));
            }
            for (int i = 0; i < itemCount; ++i)
            {
                results.Add(global::Module1.IsWrongTrackItem(items[i]) ? new WrongSearchResult(items[i]) : new SearchResult(items[i]));
            }
            HandOnSearchResults(results, search);
        }

        /// <summary>
        /// The store's offers for the searched albums. The searcher's StopSearch waits for a running report
        /// and ends the reports of the searches before it, so the offers belong to the current search.
        /// </summary>
        private void AmazonSearcher_OnSearchResults(object sender, AmazonSearchEventArgs e)
        {
            List<ISearchResult> results = new List<ISearchResult>();
            foreach (AmazonItem item in e.Items)
            {
                AmazonSearchResult result = new AmazonSearchResult(item.Artist, item.Title, item.DetailUrl);
                result.Album = item.Album;
                result.ASIN = item.ASIN;
                result.Price = item.Price;
                result.PreviewURL = item.PreviewUrl;
                result.IsAlbum = item.IsAlbum;
                result.NumberOfTracks = item.NumberOfTracks;
                results.Add(result);
            }
            HandOnSearchResults(results, this.searchNumber);
        }

        /// <summary>
        /// Normalizes the titles and hands the batch to the result processor, unless its search ended.
        /// </summary>
        private void HandOnSearchResults(List<ISearchResult> results, int search)
        {
            foreach (ISearchResult result in results)
            {
                result.NormalizeTitle(this.trackNameNormalizer);
            }
            // The batches come on the engine's and the store's threads; the processor takes one at a time.
            lock (this.searchResultProcessor)
            {
                if (!this.isClosing && this.SearchingMode != SearchMode.None && search == this.searchNumber)
                {
                    this.searchResultProcessor.AddNewSearchResults(results);
                }
            }
        }
    }
}
