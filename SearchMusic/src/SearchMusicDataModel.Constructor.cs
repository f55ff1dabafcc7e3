using System;
using System.ComponentModel;
using AmazonPurchase;
using BelsaTra.ArtistBrowser;
using IxroVex.Discography;
using ManagedInterfaces;
using Utils;

namespace SearchMusic
{
    /// <summary>
    /// Creation of the model: its parts and how they are joined.
    /// </summary>
    public partial class SearchMusicDataModel
    {
        /// <summary>
        /// Creates the model with the host's services and the search screen's settings file
        /// (null: the settings file beside the program).
        /// </summary>
        public unsafe SearchMusicDataModel(ITormeraInterfaces tormeraInterfaces, string settingsFilePath)
        {
            this.searchMusicBusinessLogic = new CProxyToSearchMusicNativeBusinessLogic(settingsFilePath);
            // The limit must be set before the first track is built, as each track reads it once.
            SearchResultsTrack.SetMaxResultsPerPlugin(this.searchMusicBusinessLogic.GetMaxResultsPerPlugin());
            this.trackNameNormalizer = new TrackNameNormalizer();
            this.artistSynonyme = global::Module1.NewArtistSynonyme();

            this.artistSearchView = new ArtistSearchViewModel();
            this.searchResultProcessor = new SearchResultProcessor(this.searchMusicBusinessLogic, tormeraInterfaces, this.artistSearchView);
            this.wishlistBL = tormeraInterfaces.getWishlistBussinessLogic();
            this.artistViewControlDataModel = new ArtistViewControlDataModel();

            this.compilationRetriever = new AlbumsRetriever(new MusicBrainzProperties(
                        this.searchMusicBusinessLogic.GetMusicBrainzWebServiceUrl(),
                        this.searchMusicBusinessLogic.GetHTTPProxy()));
            this.compilationRetriever.runWorkerCompletedEventHandler += RunWorkerCompleted_RetrieveCompilation;
            this.albumsOfArtistRequest = new AlbumsOfArtistRequest(RunWorkerCompleted_RetrieveAlbumsOfArtist);

            // Both workers are cancelled before their first run, so they must exist and allow it.
            this.bestArtistRetriever = new BackgroundWorker();
            this.bestArtistRetriever.WorkerSupportsCancellation = true;
            this.amazonLogin = new BackgroundWorker();
            this.amazonLogin.WorkerSupportsCancellation = true;

            this.amazonPurchasePlugin = new AmazonPlugin();
            this.amazonPurchasePlugin.OnLoginEvent += Amazon_OnLoginEventImpl;
            this.amazonPurchasePlugin.OnInstallProgressEvent += Amazon_OnInstallProgressEventImpl;
            this.amazonSearcher = new AmazonSearcher();
            this.amazonSearcher.OnSearchResults += AmazonSearcher_OnSearchResults;
        }
    }
}
