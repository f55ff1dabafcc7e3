/*
 * Drives music searches for the GUI. For a compilation or an artist it resets the view and starts
 * background retrievals, fills the shared artist view with albums, and starts cover and track
 * loading for each album. It then asks the Amazon searcher about those albums. Result views,
 * filtering and track lists are forwarded to a search result processor. Proposals for typed text
 * are built from a local database and a YouTube lookup into one bound collection. A separate
 * Amazon purchase flow checks the login on a background worker, shows dialogs and switches
 * IsAmazonPurchaseActive on or off, while Stop sets isClosing so the completion handlers here skip
 * their result work.
 */
namespace SearchMusic {
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using ManagedInterfaces;
using BelsaTra.DataBase;
using BelsaTra.ArtistBrowser;
using Wishlist;
using IxroVex.Discography;
using IxroVex.SearchProposal;
using AmazonPurchase;
using TormeraItems;
using TormeraItems.TagWriter;

using g = global::AmazonPurchase;
using System.Linq;
using System.Globalization;

/// <summary>
/// Impl class, wraps unmanaged code.
/// </summary>
partial class SearchMusicDataModel : BindableObject, ISearchMusicDataModel, IDisposable
{

    /// <summary>
    /// Prices strictly below this limit are bought without a dialog unless Module1 reports
    /// ask-always; for example 19.99 is accepted silently, while 20 or more opens the buy dialog in
    /// AskAmazonPurchase.
    /// </summary>
    private const int AMAZON_BUY_ASK_THREASHOLD_LIMIT = 20;

    #region fields

    /// <summary>
    /// Indicates whether the ViewController is closing so that no busy
    /// state views may start.
    /// </summary>
    private bool isClosing = false;
    /// <summary>
    /// True while a searching operation is still going on, that is as long
    /// as all objects needed for a search view are alive, false otherwise.
    /// </summary>
    private bool isSearchPrepare = false;
    /// <summary>
    /// True while Amazon needed stuff is set, otherwise false.
    /// </summary>
    private bool isAmazonPrepare = false;
    /// <summary>
    /// True if an automatic check is forced, otherwise false.
    /// </summary>
    private bool isAutomaticAmazonLogin = false;
    /// <summary>
    /// True if its necessary to do a check even if there is a valid cookie
    /// on disk.
    /// </summary>
    private bool forceLogin = false;
    /// <summary>
    /// the search music native business logic.
    /// </summary>
    private CProxyToSearchMusicNativeBusinessLogic searchMusicBusinessLogic;

    /// <summary>
    /// AutoTag module.
    /// </summary>
    private AutoTag.IAutoTagger autoTagger;

    /// <summary>
    /// PostProcessing queue.
    /// </summary>
    private PostProcessing.IPostProcessing postProcessingQueue;

    /// <summary>
    /// Indicates one of three possible ArtistView states depending which widget is active.
    /// The AbstractArtistView derivations provide the logic to fill activeTrackSearcher
    /// with a suitable ISimpleMusicSearcher.
    /// </summary>
    private SearchMode searchMode;
    
    /// <summary>
    /// Created once, then only cleared and refilled by RetrieveProposals, so the instance handed
    /// out by SearchProposals stays the same and bound views see each change.
    /// </summary>
    private ObservableCollection<SearchProposalItemInterface> searchProposals = new ObservableCollection<SearchProposalItemInterface>();

    /// <summary>
    /// Holds data for the artist search and all data for the flat track result set.
    /// </summary>
    private ArtistSearchViewModel artistSearchView;
    /// <summary>
    /// Proxy to the division between managed and unmanaged result sets.
    /// </summary>
    private SearchResultProcessor searchResultProcessor;
    /// <summary>
    /// proxy to the model needed by the ArtistBrowser control.
    /// </summary>
    private ArtistViewControlDataModel artistViewControlDataModel;

    /// <summary>
    /// Source of the wished albums used to mark results, and target of the add and remove calls
    /// made by the TriggerWish methods.
    /// </summary>
    private WishlistBusinessLogicInterface wishlistBL;

    /// <summary>
    /// normalizer for the AlbumTitleNormalization.
    /// </summary>
    private TrackNameNormalizer trackNameNormalizer;

    /// <summary>
    /// Native object freed by ReleaseNativeResources, which sets it to null so that a repeated
    /// release does nothing.
    /// </summary>
    private unsafe CArtistSynonyme* artistSynonyme;
    
    /// <summary>
    /// Backing field for DoesSearchForArtistProvideNoResultsProperty; raised when the best-artist
    /// lookup returns no artist and cleared by Reset.
    /// </summary>
    private bool doesSearchForArtistProvideNoResultsProperty = false;
    /// <summary>
    /// Cancelled and restarted for each compilation search by StartRetrieveCompilation.
    /// </summary>
    private MusicBrainzRetriever compilationRetriever;
    /// <summary>
    /// Cancelled before each new artist search, and started with the artist string returned by the
    /// best-artist worker.
    /// </summary>
    private AlbumsOfArtistRequest albumsOfArtistRequest = null;
    /// <summary>
    /// Replaced by a new worker on each artist search; the previous one only gets a cancellation
    /// request.
    /// </summary>
    private BackgroundWorker bestArtistRetriever = null;

    /// <summary>
    /// Checks the Amazon login in the background.
    /// </summary>
    private BackgroundWorker amazonLogin = null;
    /// <summary>
    /// True once the model is initialized.
    /// </summary>
    private bool isInitialized = false;

    /// <summary>
    /// Plugin for purchasing at Amazon.
    /// </summary>
    private AmazonPlugin amazonPurchasePlugin;
    /// <summary>
    /// Receives the artist and the year-sorted album titles in TryStartAmazonSearchForArtistView,
    /// and is told to update usage statistics in UnInitialize.
    /// </summary>
    private AmazonSearcher amazonSearcher;

    /// <summary>
    /// Passed to each Amazon dialog call and to each CoverRetriever; UnInitialize sets it to null.
    /// </summary>
    private unsafe ITormeraManager* m_pTormeraManager;

    /// <summary>
    /// Tick count taken just before the albums-of-artist request starts.
    /// </summary>
    private uint m_nArtistDiscographyTicks = 0;

    /// <summary>
    /// True if Amazon.com login could be established and if Amazon Downloader is installed.
    /// </summary>
    private bool isAmazonPurchseActive = false;


    #endregion

    #region event handling


    /// <summary>
    /// On success this adds every retrieved album to the artist view, starts cover and track
    /// loading for each, then runs one Amazon search over all albums. The steps after the if block
    /// run even when the work was cancelled, failed or the model is closing: the Amazon prepare
    /// flag is cleared, wished marks are refreshed when albums exist, and isSearchPrepare ends true
    /// only if the view holds at least one album.
    /// </summary>
    private void RunWorkerCompleted_RetrieveCompilation(object sender, RunWorkerCompletedEventArgs e)
    {
        if (!isClosing && !e.Cancelled && e.Error == null && e.Result != null)
        {
            IAlbum[] retrievedCompilationAlbums = e.Result as IAlbum[];
            for (int i = 0; i < retrievedCompilationAlbums.Length; ++i)
            {
                this.artistSearchView.AddAlbum(retrievedCompilationAlbums[i]);
                StartRetrieverCoverAndTracksOfAlbum(retrievedCompilationAlbums[i]);
            }
            // Runs after all albums are added, because the Amazon search sends the titles
            // currently in the artist view.
            TryStartAmazonSearchForArtistView();
        }
        this.isAmazonPrepare = false;
        if (artistSearchView.Albums.Count > 0)
        {
            this.UpdateAlbumsWishedState(artistSearchView.Albums, this.wishlistBL.RetrieveWishedAlbums());
        }
        isSearchPrepare = artistSearchView.Albums.Count != 0;
    }

    /// <summary>
    /// called after the current AlbumRetriever succeeded.
    /// </summary>
    private void RunWorkerCompleted_RetrieveBestArtist(object sender, RunWorkerCompletedEventArgs e)
    {
        // Cancelled or failed work, or a closing model, leaves all state untouched. A string
        // result is the artist name to fetch albums for, and the tick count is stored right before
        // that request. A null result means no matching artist, so the no-results flag is raised
        // and Amazon preparation ends.
        if (!isClosing && !e.Cancelled && e.Error == null)
        {
            if (e.Result != null)
            {
                string results = e.Result as string;
                this.m_nArtistDiscographyTicks = Module1.GetTickCount();
                this.albumsOfArtistRequest.GetAlbumsAsync(results);
            }
            else
            {
                this.isAmazonPrepare = false;
                DoesSearchForArtistProvideNoResultsProperty = true;
            }
        }
    }


    /// <summary>
    /// Recomputes IsWished for every album against the whole wish list, so albums no longer on the
    /// list are unmarked as well; the cost grows with albums times wishes.
    /// </summary>
    private void UpdateAlbumsWishedState(IList<IAlbum> albums, IList<AlbumWish> wishedAlbums)
    {
        using (IEnumerator<IAlbum> albumEnum = albums.GetEnumerator())
        {
            IAlbum current = null;
            while (albumEnum.MoveNext())
            {
                current = albumEnum.Current;
                current.IsWished = IsAlbumWished(current, wishedAlbums);
            }
        }
    }


    /// <summary>
    /// An album counts as wished when some wish matches both title and artist, each compared
    /// ignoring case; for example the title "Blue" matches a wish titled "BLUE" only if the artists
    /// also agree apart from case. String.Compare treats two nulls as equal, so a null album artist
    /// matches a wish with a null artist.
    /// </summary>
    private bool IsAlbumWished(IAlbum album, IList<AlbumWish> wishedAlbums)
    {
        using (IEnumerator<AlbumWish> wishEnum = wishedAlbums.GetEnumerator())
        {
            bool result = false;
            AlbumWish wish = null;
            while (wishEnum.MoveNext())
            {
                wish = wishEnum.Current;
                if (String.Compare(album.Album, wish.Title, true) == 0 
                    && String.Compare(album.Artist, wish.Artist, true) == 0 )
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }


    /// <summary>
    /// Same full recompute as for albums, applied to artist items.
    /// </summary>
    private void UpdateArtistsWishedState(IList<ArtistItemInterface> artists, IList<ArtistWish> wishedArtists)
    {
        using (IEnumerator<ArtistItemInterface> artistEnum = artists.GetEnumerator())
        {
            ArtistItemInterface current = null;
            while (artistEnum.MoveNext())
            {
                current = artistEnum.Current;
                current.IsWished = IsArtistWished(current, wishedArtists);
            }
        }
    }


    /// <summary>
    /// Artists match on the name alone, ignoring case.
    /// </summary>
    private bool IsArtistWished(ArtistItemInterface artist, IList<ArtistWish> wishedArtists)
    {
        using (IEnumerator<ArtistWish> wishEnum = wishedArtists.GetEnumerator())
        {
            bool result = false;
            ArtistWish wish = null;
            while (wishEnum.MoveNext())
            {
                wish = wishEnum.Current;
                if (String.Compare(artist.Artist, wish.Artist, true) == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }


    #endregion
    #region properties


    /// <summary>
    /// Only a real change raises the IsSearching notification, since IsSearching is derived from
    /// this mode.
    /// </summary>
    private SearchMode SearchingMode
    {
        get
        {
            return this.searchMode;
        }
        set
        {
            if (searchMode != value) {
                this.searchMode = value;
                Notify("IsSearching");
            }
        }
    }

    /// <summary>
    /// Clears what the UI shows for the previous query but stops no workers; SearchForCompilation
    /// and Stop call StopSearch before it for that.
    /// </summary>
    private void Reset()
    {
        searchProposals.Clear();
        artistSearchView.Reset();
        DoesSearchForArtistProvideNoResultsProperty = false;
    }
    #endregion


    #region local functions

    /// <summary>
    /// The result is set before the native call, so the completed handler gets the same item back
    /// even when the call throws, because every exception is swallowed here.
    /// </summary>
    private unsafe void DoWork_LoadExtraInfoAndPreview(object sender, DoWorkEventArgs e)
    {
        SearchResult searchResult = null;
        searchResult = (SearchResult)e.Argument;
        if (searchResult != null)
        {
            e.Result = searchResult;
            try
            {
                this.searchMusicBusinessLogic.RetrieveExtraInfoAndPreview(searchResult.NativeResult);
            }
            catch (Exception)
            {
            }
        }
    }


    /// <summary>
    /// The loading flag is cleared first and in all cases, so that a later
    /// LoadSearchResultExtraInfoAndPreview call can start a new load. The item is only told to
    /// update its extra info and preview when no error occurred and the model is not closing.
    /// </summary>
    private void RunWorkerCompleted_LoadExtraInfoAndPreview(object sender, RunWorkerCompletedEventArgs e)
    {
        SearchResult searchResult = null;
        SearchResult loadedSearchResult = null;
        searchResult = null;
        loadedSearchResult = (SearchResult)e.Result;
        if (loadedSearchResult != null)
        {
            loadedSearchResult.IsExtraInfoLoading = false;
        }
        if (e.Error == null)
        {
            if (!isClosing)
            {
                searchResult = (SearchResult)e.Result;
                if (searchResult != null)
                {
                    searchResult.UpdateExtraInfoAndPreview();
                }
            }
        }
    }



    /// <summary>
    /// When forceLogin is set the login check is skipped and Result stays null, which the completed
    /// handler treats like a missing login. The cancellation flag is read only after the check, so
    /// a request made during the check still marks the run as cancelled.
    /// </summary>
    private void DoWork_CheckLogin(object sender, DoWorkEventArgs e)
    {
        BackgroundWorker worker = null;
        if (!forceLogin)
        {
            e.Result = amazonPurchasePlugin.LoginCheck();
        }
        worker = (BackgroundWorker)sender;
        if (worker.CancellationPending)
        {
            e.Cancel = true;
        }
    }
    /// <summary>
    /// An empty or null login leads to the login dialog, which can start a login or an account
    /// creation; in automatic mode no dialog is shown and purchase is switched off instead. A
    /// non-empty login moves on to the downloader check. isAutomaticAmazonLogin is reset last
    /// because CheckAmazonDownloader still reads it.
    /// </summary>
    private unsafe void RunWorkerCompleted_CheckLogin(object sender, RunWorkerCompletedEventArgs e)
    {
        g.AmazonMessageBoxResult amrslt;
        string result = null;
        if (!isClosing && !e.Cancelled && e.Error == null)
        {
            result = e.Result as string;
            if (String.IsNullOrEmpty(result))
            {
                if (!isAutomaticAmazonLogin)
                {
                    amrslt = Module1.ShowAmazonLoginMessageBox(this.m_pTormeraManager);
                    if (amrslt == g.AmazonMessageBoxResult.AMR_Login)
                    {
                        amazonPurchasePlugin.Login();
                    }
                    else
                    {
                        if (amrslt == g.AmazonMessageBoxResult.AMR_AccountCreate)
                        {
                            amazonPurchasePlugin.CreateAccount();
                        }
                    }
                }
                else
                {
                    IsAmazonPurchaseActive = false;
                }
            }
            else
            {
                CheckAmazonDownloader();
            }
        }
        isAutomaticAmazonLogin = false;

    }

    /// <summary>
    /// Every album in the view, GenericAlbumAll included when present, must be a
    /// SearchResultsAlbum, since the cast fails for any other type.
    /// </summary>
    private void CancelAlbumsTrackRetrieving()
    {
        using (IEnumerator<IAlbum> albumGroupEnum = artistSearchView.Albums.GetEnumerator())
        {
            SearchResultsAlbum currentAlbum = null;
            while (albumGroupEnum.MoveNext())
            {
                currentAlbum = (SearchResultsAlbum)albumGroupEnum.Current;
                currentAlbum.CancelTracksRetrieving();
            }
        }
    }


    /// <summary>
    /// A new BackgroundWorker is made for each search because the old one may still be busy after
    /// CancelAsync, and RunWorkerAsync throws on a busy worker. The artist is stored on
    /// GenericAlbumAll before the lookup starts.
    /// </summary>
    private void StartRetrieveAlbumsOfArtist(string artist)
    {
        bestArtistRetriever.CancelAsync();
        albumsOfArtistRequest.Cancel();

        (artistSearchView.GenericAlbumAll as SearchResultsAlbum).Artist = artist;

        bestArtistRetriever = new BackgroundWorker();
        bestArtistRetriever.DoWork += DoWork_RetrieveBestArtist;
        bestArtistRetriever.RunWorkerCompleted += RunWorkerCompleted_RetrieveBestArtist;
        bestArtistRetriever.WorkerSupportsCancellation = true;
        bestArtistRetriever.RunWorkerAsync(artist);
    }
    /// <summary>
    /// GenericAlbumAll loses its artist because a compilation is searched by its title; unless it
    /// is set again, this null artist is what the Amazon search later receives.
    /// </summary>
    private void StartRetrieveCompilation(string compilation)
    {
        compilationRetriever.Cancel();

        (artistSearchView.GenericAlbumAll as SearchResultsAlbum).Artist = null;
        compilationRetriever.Start(compilation);
    }
    /// <summary>
    /// Expects a SearchResultsAlbum. Cover loading uses the album's cover URL and Amazon id, and
    /// track loading uses the MusicBrainz URL and HTTP proxy from the native logic. The processor
    /// is subscribed to OnTracksAvailable before retrieval starts, and the lambda hands the album
    /// itself, not the retriever, to RunWorkerCompleted_RetrieveTracks.
    /// </summary>
    private unsafe void StartRetrieverCoverAndTracksOfAlbum(IAlbum album)
    {
        SearchResultsAlbum searchResultsAlbum = null;
        TracksRetriever tracksRetriever = null;
        CoverRetriever coverRetriever = null;

        tracksRetriever = null;
        searchResultsAlbum = album as SearchResultsAlbum;
        coverRetriever = new CoverRetriever(searchResultsAlbum.CoverUrl, searchResultsAlbum.AmazonId, m_pTormeraManager);
        searchResultsAlbum.RetrieveCover(coverRetriever);

        tracksRetriever = new TracksRetriever(new MusicBrainzProperties(
                    this.searchMusicBusinessLogic.GetMusicBrainzWebServiceUrl(),
                    this.searchMusicBusinessLogic.GetHTTPProxy()));

        searchResultsAlbum.OnTracksAvailable += searchResultProcessor.AlbumTracksAvailable;
        tracksRetriever.runWorkerCompletedEventHandler += (sender, e) => RunWorkerCompleted_RetrieveTracks(searchResultsAlbum, e);
        searchResultsAlbum.RetrieveTracks(tracksRetriever);
    }

    /// <summary>
    /// Passes a null format choice, unlike RecordAsAudio, which passes false, and RecordAsVideo,
    /// which passes true.
    /// </summary>
    public virtual void Record(IList<ISearchResult> searchResults, IAlbum album)
    {
        Nullable<bool> vid = null;
        Record(searchResults, album, vid);
    }

    /// <summary>
    /// Only runs when purchase is active and the view has albums. The titles are taken from a
    /// year-sorted copy, so the view's own order is untouched, and GenericAlbumAll is left out by
    /// reference; its artist is sent as the artist for all titles.
    /// </summary>
    private void TryStartAmazonSearchForArtistView()
    {
        IAlbum currentAlbum = null;
        List<IAlbum> albumsSortedByYear = null;
        List<string> albumList = null;

        albumsSortedByYear = null; // so that the following if sentence for starting a new search can work
        currentAlbum = null;
        if (IsAmazonPurchaseActive &&
            artistSearchView.Albums.Count > 0)
        {
            albumList = new List<string> ();
            albumsSortedByYear = new List<IAlbum>(artistSearchView.Albums);
            albumsSortedByYear.Sort(new SortAlbumsByYear());

            foreach (IAlbum a in albumsSortedByYear)
            {
                currentAlbum = a;
                if (currentAlbum != artistSearchView.GenericAlbumAll)
                {
                    albumList.Add(currentAlbum.Album);
                }
            }
            amazonSearcher.SearchAlbumsAsync(artistSearchView.GenericAlbumAll.Artist, albumList);
        }
    }

    /// <summary>
    /// The Dispose and finalizer paths both end in ReleaseNativeResources.
    /// </summary>
    private void Destruct()
    {
        ReleaseNativeResources();
    }

    /// <summary>
    /// The native destructor runs before delete frees the memory; the pointer is then set to null
    /// so a repeated call does nothing.
    /// </summary>
    private unsafe void ReleaseNativeResources()
    {
        // dispose native resources
        if (null != this.artistSynonyme)
        {
            Module1.DestructArtistSynonyme(this.artistSynonyme);
            Module1.delete(this.artistSynonyme);
            this.artistSynonyme = null;
        }
    }





    #endregion

    /// <summary>
    ///  Fills the search proposals for the given text.
    /// </summary>
    public virtual void RetrieveProposals(string text, int maxProposalsCount)
    {
        // Builds the list in a fixed order. Database artists come first, then a typed-in artist
        // unless a database artist already has that name ignoring case, then database albums. Next
        // come database tracks merged with equal existing entries, then YouTube names not already
        // present as an artist, and last a track proposal for the typed text. Queries use the
        // fuzzy form of the text, while the typed-in proposals keep the raw text; if the fuzzy
        // text is empty the list simply stays cleared.
        SearchProposalItemInterface[] dbProposals = null;
        SearchProposalItemInterface[] vSearchedTracks = null;
        SearchProposalItemInterface[] youTubeItems = null;
        RtdbDbFacade dbFacade = null;
        FuzzyStringComparer nameComparer = null;

        dbFacade = null;
        dbProposals = null;
        youTubeItems = null;
        vSearchedTracks = null;

        this.searchProposals.Clear();
        nameComparer = new FuzzyStringComparer(text);
        if (!String.IsNullOrEmpty(nameComparer.FuzzyText))
        {
            // The facade is disposed when the block ends, after both lookups and the merging are
            // done.
            using (dbFacade = new RtdbDbFacade(searchMusicBusinessLogic.GetRTDBFilePath()))
            {
                dbProposals = dbFacade.GetFilterProposals(nameComparer.FuzzyText, (uint)maxProposalsCount);
                youTubeItems = GetYouTubeItems(nameComparer.FuzzyText, maxProposalsCount);

                bool addManualProposal = true;
                for (int i = 0; i < dbProposals.Length; ++i)
                {
                    if (dbProposals[i].Type == ProposalType.Artist)
                    {
                        if (String.Compare(text, dbProposals[i].Name, true) == 0)
                            addManualProposal = false;
                        this.searchProposals.Add(dbProposals[i]);
                    }
                }
                if (addManualProposal)
                    this.searchProposals.Add(new ArtistProposal(text));

                for (int i = 0; i < dbProposals.Length; ++i)
                {
                    if (dbProposals[i].Type == ProposalType.Album)
                    {
                        this.searchProposals.Add(dbProposals[i]);
                    }
                }

                // merge suggestions here
                for (int i = 0; i < dbProposals.Length; i++)
                {
                    if (dbProposals[i].Type == ProposalType.Track)
                    {
                        // IndexOf relies on the proposal's own equality. A match is replaced by
                        // one track proposal whose details join both entries; for example "Album
                        // A" and "Album B" become "Album A, Album B".
                        int vIndex = searchProposals.IndexOf(dbProposals[i]);
                        if (vIndex == -1)
                        {
                            this.searchProposals.Add(dbProposals[i]);
                        }
                        else
                        {
                            searchProposals[vIndex] = new TrackProposal(dbProposals[i].Name,
                                                                    searchProposals[vIndex].Details + ", " + dbProposals[i].Details);
                        }
                    }
                }

                // add youtube values
                for (int i = 0; i < youTubeItems.Length; ++i)
                {
                    // YouTube names are only compared against artist entries, so a name equal to a
                    // track or album entry is still added.
                    bool found = false;
                    foreach (SearchProposalItemInterface r in searchProposals)
                    {
                        if (r.Type == ProposalType.Artist && string.Compare(r.Name, youTubeItems[i].Name, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        searchProposals.Add(youTubeItems[i]);
                }

                // the manuell track suggestion has to appear last
                this.searchProposals.Add(new TrackProposal(text, string.Empty));
            }
        }
    }

    #region start_of_SearchMusicDataModel

    /// <summary>
    /// Forwards to the processor, which owns the result sets and the current view.
    /// </summary>
    public ObservableCollection<object> TracksAndSearchResults
    {
        get
        {
            ObservableCollection<object> result
                = this.searchResultProcessor.TracksAndSearchResults;
            return result;
        }
    }

    public int TotalResultCount
    {
        get
        {
            int result = this.searchResultProcessor.GetTotalResultCount();
            return result;
        }
    }

    public IComparer TracksAndSearchResultsComparer
    {
        get
        {
            IComparer result = this.searchResultProcessor.TracksAndSearchResultsComparer;

            return result;
        }
    }

    public ObservableCollection<SearchProposalItemInterface> SearchProposals
    {
        get
        {
            return this.searchProposals;
        }
    }

    /// <summary>
    /// Controller of the search for a compilation implementation.
    /// </summary>
    /// <param name="compilation">
    /// The compilation to search for.
    /// </param>
    /// <remarks>
    /// Resets this instance first.
    /// Searches asynchronously for the given compilation.
    /// Handling the result set is done in the RunWorkerCompleted handler of the compilation retriever.
    /// </remarks>
    public virtual void SearchForCompilation(string compilation)
    {
        // The processor is reset and the running search stopped before the view is cleared. An
        // empty or null compilation leaves the model cleared with no search started.
        searchResultProcessor.Reset();
        StopSearch();
        Reset();
        PauseVrMobile();
        if (!String.IsNullOrEmpty(compilation))
        {
            this.SearchingMode = SearchMode.Compilation;
            // Both prepare flags are raised before the retrieval starts; the compilation
            // completion handler later clears the Amazon flag and sets isSearchPrepare from the
            // album count.
            this.isAmazonPrepare = true;
            this.isSearchPrepare = true;
            StartRetrieveCompilation(compilation);
        }
    }

    /// <summary>
    /// Invoked from the GUI to show the flat view.
    /// </summary>
    public virtual void SwitchToAlbumAllView()
    {
        // Each view switch below is wrapped the same way: ResetModuleHpcs runs before the
        // processor call and DumpModuleHpcs(true) right after it, so the dump covers only that
        // call.
        global::Module1.ResetModuleHpcs();
        searchResultProcessor.SwitchToAlbumAllView();
        global::Module1.DumpModuleHpcs(true);
    }

    /// <summary>
    /// Invoked by the GUI to show the album view.
    /// </summary>
    /// <param name="selectedAlbum">
    /// The album whose results are shown.
    /// </param>
    public virtual void SwitchToAlbumView(IAlbum selectedAlbum)
    {
        global::Module1.ResetModuleHpcs();
        searchResultProcessor.SwitchToAlbumView(selectedAlbum);
        global::Module1.DumpModuleHpcs(true);
    }

    /// <summary>
    /// Invoked by the GUI to show the normal track view.
    /// </summary>
    public virtual void SwitchToNormalTrackView()
    {
        global::Module1.ResetModuleHpcs();
        searchResultProcessor.SwitchToNormalTrackView();
        global::Module1.DumpModuleHpcs(true);
    }


    /// <summary>
    /// Invoked by the GUI to switch from one AbstractResultView derivate to
    /// the flat track view.
    /// </summary>
    public virtual void SwitchToFlatTrackView()
    {
        global::Module1.ResetModuleHpcs();
        searchResultProcessor.SwitchToFlatTrackView();
        global::Module1.DumpModuleHpcs(true);
    }


    /// <summary>
    /// Invoked by the GUI to refilter the results when the filter
    /// was changes by the user.
    /// </summary>
    public virtual void RefilterCurrentView()
    {
        global::Module1.ResetModuleHpcs();
        searchResultProcessor.RefilterCurrentView();
        global::Module1.DumpModuleHpcs(true);
    }

    /// <summary>
    /// Invoked regularly periodic by the GUI.
    /// </summary>
    public virtual unsafe bool PeriodicProcessBuyOps()
    {
        // Returns whatever Module1 reports after processing the pending operations of the native
        // track buyer.
        bool result = Module1.ProcessTrackBuyerOps(this.searchMusicBusinessLogic.GetTrackBuyer());
        return result;
    }

    /// <summary>
    /// Invoked by the respective GUI widget to record the results in
    /// audio (mp3) track output format.
    /// </summary>
    public virtual void RecordAsAudio(IList<ISearchResult> searchResults, IAlbum album)
    {
        // False marks audio output for the shared Record overload.
        Nullable<bool> vid = new Nullable<bool>(false);
        Record(searchResults, album, vid);
    }

    /// <summary>
    /// Invoked by the respective GUI widget to record the results in
    /// video (mp4/m4v) track output format.
    /// </summary>
    public virtual void RecordAsVideo(IList<ISearchResult> searchResults, IAlbum album)
    {
        Nullable<bool> vid = new Nullable<bool>(true);
        Record(searchResults, album, vid);
    }

    /// <summary>
    /// Only items whose TormeraItem is processing get a cancel request. Every entry must be a
    /// SearchResult for the cast to succeed.
    /// </summary>
    public virtual void StopRecord(IList<ISearchResult> searchResults)
    {
        SearchResult result = null;
        using (IEnumerator<ISearchResult> resultEnumerator = searchResults.GetEnumerator())
        {
            result = null;
            while (resultEnumerator.MoveNext())
            {
                result = (SearchResult)resultEnumerator.Current;
                if (result.TormeraItem.IsProcessing)
                {
                    result.TormeraItem.RequestAction(ManagedTormeraItemState.Action.AC_CANCEL);
                }
            }
        }
    }

    /// <summary>
    /// Album wish marks are refreshed first, so that the refilter that follows sees the new marks.
    /// </summary>
    public virtual void UpdateAfterWishlistChanged()
    {
        this.UpdateAlbumsWishedState(artistSearchView.Albums, this.wishlistBL.RetrieveWishedAlbums());
        this.searchResultProcessor.RefilterCurrentView();
    }

    public virtual ArtistViewControlDataModel ArtistViewControlModel
    {
        get
        {
            return this.artistViewControlDataModel;
        }
    }

    /// <summary>
    /// Chooses one direction for the whole selection: if any album is not yet wished, only the
    /// unwished albums are added; if all are wished, all are removed. For example, with wished A,
    /// unwished B and wished C, A is collected, B switches to add mode and clears the list, and C
    /// is skipped, so only B is added.
    /// </summary>
    public virtual void TriggerWishForAlbums(System.Collections.IList albums)
    {
        bool newWishSet = false;
        IAlbum album = null;
        IList<AlbumWish> albumWishes = new List<AlbumWish>();
        AlbumWish albumWish = null;

        System.Collections.IEnumerator albumEnum = albums.GetEnumerator();
        {
            album = null;
            while (albumEnum.MoveNext())
            {
                album = (IAlbum)albumEnum.Current;
                // Once in add mode, albums that are already wished are skipped.
                if (album.IsWished && newWishSet)
                    continue;

                // The first album sets the starting mode, and the first unwished album switches to
                // add mode and drops anything collected so far.
                if (newWishSet == album.IsWished)
                {
                    newWishSet = !newWishSet;
                    albumWishes.Clear();
                }

                albumWish = new AlbumWish(album.Artist, album.Album);
                albumWishes.Add(albumWish);

                using (IEnumerator<ITrack> trackEnum = album.Tracks.GetEnumerator())
                {
                    ITrack currentTrack = null;
                    while (trackEnum.MoveNext())
                    {
                        // The track artist is kept only when the album has no artist; otherwise an
                        // empty artist is stored, since the album wish already carries it.
                        currentTrack = trackEnum.Current;
                        // retrieved album contains artist information, so ignore artist on track
                        albumWish.Tracks.Add(new TrackWish(String.IsNullOrEmpty( album.Artist) ?
                                                             currentTrack.Artist :
                                                             "",
                                                           currentTrack.Title));
                    }
                }
            }
        }
        // In add mode the collected albums are added; otherwise the whole selection, all wished,
        // is removed. An empty selection ends here with a remove call on an empty list.
        if (newWishSet)
        {
            this.wishlistBL.AddAlbumsToWishlist(albumWishes);
        }
        else
        {
            this.wishlistBL.RemoveAlbumsFromWishlist(albumWishes);
        }
    }

    /// <summary>
    /// Uses the same selection rule as TriggerWishForAlbums: any unwished track means only the
    /// unwished tracks are added, otherwise all tracks are removed.
    /// </summary>
    public virtual void TriggerWishForTracks(System.Collections.IList tracks)
    {
        bool newWishSet = false;
        ITrack track = null;
        IList<TrackWish> wishes = new List<TrackWish>();

        System.Collections.IEnumerator trackEnum = tracks.GetEnumerator();
        {
            track = null;
            while (trackEnum.MoveNext())
            {
                track = (ITrack)trackEnum.Current;
                if (track.IsWished && newWishSet)
                    continue;

                if (newWishSet == track.IsWished)
                {
                    newWishSet = !newWishSet;
                    wishes.Clear();
                }

                wishes.Add(new TrackWish(track.Artist, track.Title));
            }
        }
        if (newWishSet)
        {
            this.wishlistBL.AddTracksToWishlist(wishes);
        }
        else
        {
            this.wishlistBL.RemoveTracksFromWishlist(wishes);
        }
    }
    /// <summary>
    /// Cancels all background operations and resets the model.
    /// Summary of ISearchMusicDataModel.
    /// </summary>
    public virtual unsafe void Stop()
    {
        // Set first so that completion handlers arriving after this point skip their result
        // handling.
        this.isClosing = true;
        this.StopSearch();
        this.amazonLogin.CancelAsync();
        this.amazonPurchasePlugin.ShutDown();
        // stop recorder in MusicBrainz branch
        Module1.StopTrackBuyer(this.searchMusicBusinessLogic.GetTrackBuyer());
        this.Reset();
    }

    #endregion

    #region properties

    public bool IsSearching
    {
        get
        {
            // True for any mode other than None.
            bool result = SearchMode.None != this.SearchingMode;
            return result;
        }
    }

    public bool AreWishlistFeaturesVisible
    {
        get
        {
            bool result = this.SearchingMode != SearchMode.None;
            return result;
        }
    }
    #endregion properties

    #region methods

    /// <summary>
    /// Returs an IComparer implementation suitable to filter and sort songs
    /// on the ArtistView and ArtistBrowser controls.
    /// </summary>
    public IComparer<String> FuzzyComparer
    {
        get
        {
            // A new comparer with no reference text is returned on each read.
            IComparer<String> result = new FuzzyStringComparer();
            return result;
        }
    }

    /// <summary>
    /// Returns the filter applied to the results in the case use
    /// of the ArtistBrowser control.
    /// </summary>
    public ISearchResultFilter Filter
    {
        get
        {
            ISearchResultFilter result = this.searchResultProcessor.Filter;
            return result;
        }
    }

    #endregion

    #region annoying stuff on Amazon

    public void LicenceChanged()
    {
        // Raises a change notification for IsWishAvailable so bound views re-read it.
        Notify("IsWishAvailable");
    }

    /// <summary>
    /// Initiates the asynchronous download of the extra info and the preview of a track.
    /// </summary>
    public virtual unsafe void LoadSearchResultExtraInfoAndPreview(ISearchResult searchResult)
    {
        BackgroundWorker worker = null;
        worker = null;

        // Items that are not a SearchResult, and items already loading, are ignored. Store results
        // are loaded only while they lack a preview thumbnail; other results are loaded on every
        // call. The flag is set before the worker starts, so repeated calls cannot start a second
        // load.
        SearchResult vSearchResult = searchResult as SearchResult;
        if (vSearchResult != null && !vSearchResult.IsExtraInfoLoading)
        {
            if (!Module1.IsStoreSearchResult(vSearchResult.NativeResult) || vSearchResult.PreviewThumbnail == null)
            {
                vSearchResult.IsExtraInfoLoading = true;
                worker = new BackgroundWorker();
                worker.DoWork += DoWork_LoadExtraInfoAndPreview;
                worker.RunWorkerCompleted += RunWorkerCompleted_LoadExtraInfoAndPreview;
                worker.WorkerSupportsCancellation = false;
                worker.WorkerReportsProgress = false;
                worker.RunWorkerAsync(searchResult);
            }
        }
    }

    public virtual unsafe void UnInitialize()
    {
        // From here on, the dialog and cover calls that pass m_pTormeraManager receive null.
        m_pTormeraManager = null;
        amazonSearcher.UpdateAmazonUsageStatistics();
        amazonPurchasePlugin.ShutDown();
    }

    public virtual bool IsInitialized
    {
        get
        {
            bool result = isInitialized;
            return result;
        }
        set
        {
            isInitialized = value;
        }
    }

    #endregion

    #region artist


    public bool DoesSearchForArtistProvideNoResultsProperty
    {
        get
        {
            bool result = doesSearchForArtistProvideNoResultsProperty;
            return result;
        }
        set
        {
            // Notifies only on an actual change.
            if (doesSearchForArtistProvideNoResultsProperty != value)
            {
                doesSearchForArtistProvideNoResultsProperty = value;
                Notify("DoesSearchForArtistProvideNoResultsProperty");
            }
        }
    }

    #endregion

    #region ArtistView

    public virtual ArtistSearchViewModelInterface ArtistSearchView
    {
        get
        {
            ArtistSearchViewModelInterface result = this.artistSearchView;
            return result;
        }
    }

    #endregion ArtistView

    #region Amazon

    #region properties

    public virtual bool IsAmazonPurchaseActive
    {
        get
        {
            bool result = isAmazonPurchseActive;
            return result;
        }
        set
        {
            // On a change the native side is told first, then bound views are notified; setting
            // the same value does nothing.
            if (isAmazonPurchseActive != value)
            {
                isAmazonPurchseActive = value;
                Module1.SetAmazonPurchaseActive(isAmazonPurchseActive);
                Notify("IsAmazonPurchaseActive");
            }
        }
    }

    #endregion

    #region methods

    /// <summary>
    /// Call this to activate the AmazonPurchase facility.
    /// Checks login asynchronously and either invokes a login process or activates
    /// AmazonPurchase if login is already available.
    /// </summary>
    /// <param name="automatic">
    /// True if the check runs without asking the user to log in or to create an Amazon account.
    /// </param>
    public virtual void ActivateAmazonPurchase(bool automatic)
    {
        // Any running check only gets a cancellation request; a new worker is always created, so
        // the new check can start while the old one is still finishing.
        this.amazonLogin.CancelAsync();
        this.amazonLogin = new BackgroundWorker();
        this.amazonLogin.DoWork += DoWork_CheckLogin;
        this.amazonLogin.RunWorkerCompleted += RunWorkerCompleted_CheckLogin;
        this.amazonLogin.WorkerSupportsCancellation = true;

        // Set before the worker starts, because the completed handler and CheckAmazonDownloader
        // read it.
        isAutomaticAmazonLogin = automatic;
        this.amazonLogin.RunWorkerAsync();
    }
    
    /// <summary>
    /// Call this to deactivate the AmazonPurchase facility.
    /// </summary>
    /// <param name="automatic">
    /// True if even no message shall be shown that plugin is deactivated.
    /// </param>
    public virtual unsafe void DeactivateAmazonPurchase(bool automatic)
    {
        // Automatic calls skip the dialog and use AMR_DoNotShowAgain as the result.
        g.AmazonMessageBoxResult amrslt = g.AmazonMessageBoxResult.AMR_DoNotShowAgain;
        if (!automatic)
        {
            amrslt = Module1.ShowAmazonDeactivateMessageBox(this.m_pTormeraManager, amazonPurchasePlugin.LoginCheck());
        }
        // A zero result leaves the purchase state unchanged, and any other result switches
        // purchase off. A change-account choice first logs out and sets forceLogin, so the next
        // activation skips the stored-login check.
        if (amrslt != 0)
        {
            if (amrslt == g.AmazonMessageBoxResult.AMR_LoginChangeAccount)
            {
                amazonPurchasePlugin.Logout();
                forceLogin = true;
            }
            IsAmazonPurchaseActive = false;
        }
    }

    /// <summary>
    /// Impl.
    /// </summary>
    public virtual unsafe bool AskAmazonPurchase(string content, string currency, double price)
    {
        bool result;
        string strprice = null;

        // Without ask-always, prices under the limit are accepted without a dialog.
        if (Module1.IsAmazonPurchaseAskAlways() == false && price < AMAZON_BUY_ASK_THREASHOLD_LIMIT)
        {
            result = true;
        }
        else
        {
            // The price is formatted in German number style with the currency appended; for
            // example 1234.5 and "EUR" give "1.234,50 EUR".
            strprice = String.Format("{0} {1}", price.ToString("N", CultureInfo.GetCultureInfo("de-DE") ), currency);
            g.AmazonMessageBoxResult amrslt
                = Module1.ShowAmazonBuyMessageBox(this.m_pTormeraManager, amazonPurchasePlugin.LoginCheck(), content, strprice);
            
            // Only the buy choice returns true; any other dialog result declines the purchase.
            result = (g.AmazonMessageBoxResult.AMR_Buy == amrslt) ? true : false;
        }
        return result;
    }

    public virtual void IncreaseManualSearchCount()
    {
        // Feeds the count that AreYouSatisfiedWithYourSearchResults compares with 3.
        Module1.IncreaseManualSearchCount();
    }

    public virtual bool AreYouSatisfiedWithYourSearchResults
    {
        get
        {
            // False only when the question is enabled, at least 3 manual searches were counted,
            // and the user lacks either a user plugin or an Amazon account. For example, 3
            // searches with a plugin but no account give false, while 2 searches always give true.
            bool result =
                ((true == Module1.IsSatisfactionQuestionEnabled() && Module1.GetManualSearchCount() >= 3) &&
                 (false == this.IsAnyUserPlugin || false == this.IsAmazonAccount))
                ? false
                : true;
            return result;
        }
    }

    public virtual bool IsAmazonAccount
    {
        get
        {
            bool result;
            string login = null;

            // With purchase switched off no login check is made; otherwise any non-empty login
            // string counts as an account.
            if (IsAmazonPurchaseOff == false)
            {
                login = this.amazonPurchasePlugin.LoginCheck();
                result = (false == String.IsNullOrEmpty(login)) ? true : false;
            }
            else
            {
                result = false;
            }
            return result;
        }
    }

    public virtual void DontShowAgain_AreYouSatisfiedWithSearchResults()
    {
        // While the question stays disabled, the satisfaction property returns true, since its
        // first condition fails.
        Module1.SetSatisfactionQuestionEnabled(false);
    }

    #endregion methods

    #region local functions

    private SearchProposalItemInterface[] GetYouTubeItems(string text, int maxCount)
    {
        List<string> results;
        int i;
        SearchProposalItemInterface[] result = null;

        results = null;
        // Returns an empty array when the lookup gives null or no names, and otherwise at most
        // maxCount track proposals with empty details; for example, 7 names with maxCount 5 give
        // the first 5.
        result = new SearchProposalItemInterface[0];
        YouTubeSearchProposal youTube = new YouTubeSearchProposal();
        results = youTube.GetResults(text);
        if (results != null && results.Count > 0)
        {
            int counter;
            if (results.Count < maxCount)
                counter = results.Count;
            else
                counter = maxCount;
            Array.Resize<SearchProposalItemInterface>(ref result, counter);
            for (i = 0;
                 i < results.Count && i < maxCount;
                 i++)
            {
                result[i] = new TrackProposal(results[i], string.Empty);
            }
        }
        return result;
    }

    #endregion
    #region events

    private unsafe void Amazon_OnInstallProgressEventImpl(object o, InstallEventArgs e)
    {
        // Only downloader installs are handled: an OK status shows a message and activates
        // purchase, a failed one shows an error message, and other statuses are ignored.
        if (e.Type == InstallEventArgs.installOperation.IOP_AMD)
        {
            if (e.Status == InstallEventArgs.installStatus.IST_OK)
            {
                Module1.ShowAmazonDownloaderInstalledMessageBox(this.m_pTormeraManager);
                IsAmazonPurchaseActive = true;
            }
            else if (e.Status == InstallEventArgs.installStatus.IST_Failed)
            {
                Module1.ShowAmazonDownloaderInstallFailedMessageBox(this.m_pTormeraManager);
            }
        }
    }
    private unsafe void Amazon_OnLoginEventImpl(object o, LoginEventArgs e)
    {
        g.AmazonMessageBoxResult amrslt;
        // A successful login clears forceLogin and continues with the downloader check. A plain
        // failure does nothing, and a protocol error shows its message and can start a new login.
        if (e.Status == LoginEventArgs.loginStatus.LST_OK)
        {
            this.forceLogin = false;
            CheckAmazonDownloader();
        }
        else if (e.Status == LoginEventArgs.loginStatus.LST_NoOk)
        { }
        else if (e.Status == LoginEventArgs.loginStatus.LST_ProtocolError)
        {
            amrslt = Module1.ShowAmazonLoginErrorMessageBox(this.m_pTormeraManager, e.ErrMessage);
            if (amrslt == g.AmazonMessageBoxResult.AMR_Login)
            {
                amazonPurchasePlugin.Login();
            }
        }
    }

    /// <summary>
    /// Helper.
    /// </summary>
    private unsafe void CheckAmazonDownloader()
    {
        // An installed downloader activates purchase. Otherwise automatic mode switches purchase
        // off without a dialog, and interactive mode offers the install.
        if (amazonPurchasePlugin.AMD_IsInstalled())
        {
            IsAmazonPurchaseActive = true;
        }
        else
        {
            if (isAutomaticAmazonLogin)
            {
                DeactivateAmazonPurchase(isAutomaticAmazonLogin);
            }
            else
            {
                if (Module1.ShowAmazonDownloaderInstallMessageBox(this.m_pTormeraManager) == g.AmazonMessageBoxResult.AMR_Install)
                {
                    amazonPurchasePlugin.AMD_Install();
                }
            }
        }

    }

    #endregion events
    #endregion Amazon

    public void Dispose()
    {
        // Releases native memory now and suppresses finalization, since the finalizer would only
        // release it again.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

#region CPP
#region virtual_destructors

    /// <summary>
    /// Destructor.
    /// </summary>
    ~SearchMusicDataModel()
    {
        this.Dispose(false);
    }

    protected virtual void Dispose(bool disposing)
    {
        // A true value comes from Dispose and goes through Destruct, while false comes from the
        // finalizer and calls ReleaseNativeResources directly; both paths end in the same release.
        if (disposing)
        {
            Destruct();
        }
        else
        {
            ReleaseNativeResources();
        }
    }
#endregion
#endregion
}
}
