/*
 * Declares what a search-music screen asks of its model: proposals while typing, searches by
 * artist or compilation, switches between album and track views, recording or stopping found
 * results, wishlist triggers, and an optional Amazon purchase flow with its prompts. It holds no
 * code of its own, so every behaviour comes from the class that implements it.
 */
using System.Collections;
using System.Collections.Generic;
using BelsaTra.ArtistBrowser;

namespace ManagedInterfaces
{
    /// <summary>
    /// The model behind the "search music" screen, as the GUI calls it.
    /// </summary>
    public interface ISearchMusicDataModel
    {
        /// <summary>
        /// In the search example this is called with "paper" and 5, and the proposals are then read
        /// from the implementing class's SearchProposals list.
        /// </summary>
        void RetrieveProposals(string text, int maxProposalsCount);

        void SearchForArtist(string artist);

        void SearchForCompilation(string compilation);

        void SwitchToAlbumAllView();

        /// <summary>
        /// The search example passes the album at index 1 of ArtistSearchView.Albums and then reads
        /// the tracks and results shown under it.
        /// </summary>
        void SwitchToAlbumView(IAlbum selectedAlbum);

        void SwitchToNormalTrackView();

        void SwitchToFlatTrackView();

        void RefilterCurrentView();

        bool PeriodicProcessBuyOps();

        void Record(IList<ISearchResult> searchResults, IAlbum album);

        void RecordAsAudio(IList<ISearchResult> searchResults, IAlbum album);

        void RecordAsVideo(IList<ISearchResult> searchResults, IAlbum album);

        void StopRecord(IList<ISearchResult> searchResults);

        void UpdateAfterWishlistChanged();

        ArtistViewControlDataModel ArtistViewControlModel { get; }

        void TriggerWishForAlbums(IList albums);

        void TriggerWishForTracks(IList tracks);

        void Stop();

        void LoadSearchResultExtraInfoAndPreview(ISearchResult searchResult);

        void UnInitialize();

        bool IsInitialized { get; set; }

        ArtistSearchViewModelInterface ArtistSearchView { get; }

        bool IsAmazonPurchaseActive { get; set; }

        void ActivateAmazonPurchase(bool automatic);

        void DeactivateAmazonPurchase(bool automatic);

        bool IsAmazonAccount { get; }

        bool AskAmazonPurchase(string content, string currency, double price);

        void IncreaseManualSearchCount();

        bool AreYouSatisfiedWithYourSearchResults { get; }

        void DontShowAgain_AreYouSatisfiedWithSearchResults();
    }
}
