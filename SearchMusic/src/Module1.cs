#define TRACE
using System;
using System.Collections.Generic;
#pragma warning disable 0436
#pragma warning disable 0105

namespace SearchMusic
{
    public sealed class MusicBrainzProperties
    {
        private string webServiceURL;
        private string httpProxy;

        public MusicBrainzProperties(string webServiceURL, string httpProxy)
        {
            this.webServiceURL = webServiceURL;
            this.httpProxy = httpProxy;
            // The fields are assigned before the check. An empty URL still throws, so no instance
            // escapes with one.
            if (string.IsNullOrEmpty(webServiceURL))
            {
                throw new ArgumentException("The argument must be valid \"String\"", "webServiceURL");
            }
        }

        public string WebServiceURL { get { return webServiceURL; } }

        public string HttpProxy { get { return httpProxy; } }
    }

    public abstract partial class MusicBrainzRetriever : IDisposable
    {
        private MusicBrainzProperties musicBrainzProperties;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private string searchedItem;

        public MusicBrainzRetriever(MusicBrainzProperties musicBrainzProps)
        {
            musicBrainzProperties = musicBrainzProps;
            backgroundWorker = null;
            searchedItem = string.Empty;
            // The null check runs after the fields are assigned, so the exception is raised before
            // the object can be used.
            if (musicBrainzProperties == null)
            {
                throw new ArgumentNullException("musicBrainzProps", "The argument must be NOT null!");
            }
        }

        protected abstract unsafe object DoSpecificWork(global::CMusicBrainz* musicBrainz);

        private void RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            System.ComponentModel.RunWorkerCompletedEventHandler handler = runWorkerCompletedEventHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void ReleaseManagedResources()
        {
        }

        public void Start(string musicBrainzItem)
        {
            // Any earlier run is only asked to cancel. Its completed event still fires later, so
            // handlers may see a cancelled run finish after the new one starts.
            Cancel();
            // The validation happens after Cancel, so an invalid argument still cancels the
            // running search.
            if (string.IsNullOrEmpty(musicBrainzItem))
            {
                throw new ArgumentException("The argument must be a valid\"String\"!", "musicBrainzItem");
            }
            searchedItem = musicBrainzItem;
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork);
            backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(RunWorkerCompleted);
            // Cancellation is cooperative. CancelAsync only sets a flag that DoWork must check.
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.RunWorkerAsync();
        }

        public void Cancel()
        {
            if (backgroundWorker != null && backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseManagedResources();
            }
        }

        protected string SearchedItem { get { return searchedItem; } }

        public event System.ComponentModel.RunWorkerCompletedEventHandler runWorkerCompletedEventHandler;
    }

    public sealed partial class AlbumsRetriever : MusicBrainzRetriever
    {
        public AlbumsRetriever(MusicBrainzProperties musicBrainzProps) : base(musicBrainzProps)
        {
        }

        private void ReleaseManagedResources()
        {
        }

        protected sealed override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    public sealed partial class TracksRetriever : MusicBrainzRetriever
    {
        public TracksRetriever(MusicBrainzProperties musicBrainzProps) : base(musicBrainzProps)
        {
        }

        private void ReleaseManagedResources()
        {
        }

        protected sealed override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    public partial class CoverRetriever : IDisposable
    {
        protected System.ComponentModel.BackgroundWorker m_workerThread;
        protected string m_coverUrl;
        protected string m_asin;
        protected unsafe global::ITormeraManager* m_pTormeraManager;

        public unsafe CoverRetriever(string coverUrl, string asin, global::ITormeraManager* tormeraManager)
        {
            m_coverUrl = coverUrl;
            m_asin = asin;
            m_pTormeraManager = tormeraManager;
        }

        private void ReleaseManagedResources()
        {
        }

        public void Start(System.ComponentModel.RunWorkerCompletedEventHandler completeHandeler)
        {
            m_workerThread = new System.ComponentModel.BackgroundWorker();
            m_workerThread.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork);
            m_workerThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(RunCompleted);
            // A caller's handler is added after RunCompleted on each Start. Because each Start
            // creates a new worker, handlers from earlier Starts are not invoked again.
            m_workerThread.RunWorkerCompleted += completeHandeler;
            // Cover fetches cannot be cancelled once started.
            m_workerThread.WorkerSupportsCancellation = false;
            m_workerThread.RunWorkerAsync();
        }

        protected void RunCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseManagedResources();
            }
        }
    }

    public sealed class SearchResultsAlbum : ManagedInterfaces.BindableObject, IAlbum
    {
        private string album;
        private string artist;
        private string mbId;
        private string coverUrl;
        private string amazonId;
        private string cover;
        private bool wished;
        private short year;
        private System.Collections.ObjectModel.ObservableCollection<ITrack> tracks;
        private System.Collections.ObjectModel.ObservableCollection<object> tracksAndSearchResults;
        private MusicBrainzRetriever tracksRetriever;

        private void RunWorkerCompleted_RetrieveTracks(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            tracksRetriever = null;
            // The retriever reference is cleared first, even on cancel or error. RetrieveTracks
            // then only throws while a retrieval is still running.
            if (e.Cancelled || e.Error != null || e.Result == null)
            {
                return;
            }
            SearchResultsTrack[] resultTracks = e.Result as SearchResultsTrack[];
            // A result that is not a SearchResultsTrack array makes "as" yield null, and this line
            // then throws.
            if (resultTracks.Length > 0)
            {
                // The album-level track is inserted ahead of the retrieved tracks, and only when
                // at least one track came back. Subscribers are still notified when the result is
                // empty.
                SearchResultsTrack albumTrack = new SearchResultsTrack(Artist, Album);
                tracks.Add(albumTrack);
                for (int index = 0; index < resultTracks.Length; index++)
                {
                    tracks.Add(resultTracks[index]);
                }
            }
            TracksAvailable handler = OnTracksAvailable;
            if (handler != null)
            {
                handler(this);
            }
        }

        private void RunWorkerCompleted_RetrieveCover(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Any failure, cancellation or null result leaves Cover empty rather than
            // "loading...". A later RetrieveCover call can then try again.
            if (!e.Cancelled && e.Error == null && e.Result != null)
            {
                Cover = e.Result as string;
            }
            else
            {
                Cover = string.Empty;
            }
        }

        public SearchResultsAlbum(string album, string artist)
        {
            this.album = album;
            this.artist = artist;
            mbId = "";
            coverUrl = "";
            amazonId = "";
            cover = "";
            wished = false;
            year = 0;
            tracks = new System.Collections.ObjectModel.ObservableCollection<ITrack>();
            tracksAndSearchResults = new System.Collections.ObjectModel.ObservableCollection<object>();
            tracksRetriever = null;
        }

        public delegate void TracksAvailable(IAlbum album);
        public event TracksAvailable OnTracksAvailable;

        public string Album { get { return album; } }

        public string Artist
        {
            get { return artist; }
            set
            {
                if (artist != value)
                {
                    artist = value;
                }
            }
        }

        public string MusicBrainzId
        {
            get { return mbId; }
            set
            {
                if (mbId != value)
                {
                    mbId = value;
                }
            }
        }

        public string CoverUrl
        {
            get { return coverUrl; }
            set
            {
                if (coverUrl != value)
                {
                    coverUrl = value;
                }
            }
        }

        public string AmazonId
        {
            get { return amazonId; }
            set
            {
                if (amazonId != value)
                {
                    amazonId = value;
                }
            }
        }

        public string Cover
        {
            get { return cover; }
            set
            {
                if (cover != value)
                {
                    cover = value;
                    base.Notify("Cover");
                }
            }
        }

        public bool IsWished
        {
            get { return wished; }
            set
            {
                if (wished != value)
                {
                    wished = value;
                    base.Notify("IsWished");
                }
            }
        }

        public short Year
        {
            get { return year; }
            set
            {
                if (year != value)
                {
                    year = value;
                    base.Notify("Year");
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<ITrack> Tracks { get { return tracks; } }

        public System.Collections.ObjectModel.ObservableCollection<object> TracksAndSearchResults { get { return tracksAndSearchResults; } }

        public void RetrieveCover(AutoTag.IAutoTagger autoTagger)
        {
            if (string.IsNullOrEmpty(cover) && autoTagger != null)
            {
                // The non-empty placeholder stops further RetrieveCover calls from starting a
                // second fetch while this one runs.
                Cover = "loading...";
                autoTagger.GetCoverAsynchronously(amazonId, new AutoTag.CoverResultDelegate(coverPath => Cover = coverPath));
            }
        }

        public void RetrieveCover(CoverRetriever coverRetriever)
        {
            if (string.IsNullOrEmpty(cover) && coverRetriever != null)
            {
                Cover = "loading...";
                coverRetriever.Start(new System.ComponentModel.RunWorkerCompletedEventHandler(RunWorkerCompleted_RetrieveCover));
            }
        }

        public void RetrieveTracks(TracksRetriever retriever)
        {
            // Only one retrieval may be in flight per album. Calling this again before completion
            // throws, while calling it after completion starts a new retrieval that appends more
            // tracks.
            if (tracksRetriever != null)
            {
                throw new Exception(string.Format("SearchResultsAlbum::RetrieveTracks method has been already called for album \"{0}\".\nThis method should not be called more than once!", this));
            }
            tracksRetriever = retriever;
            tracksRetriever.runWorkerCompletedEventHandler += new System.ComponentModel.RunWorkerCompletedEventHandler(RunWorkerCompleted_RetrieveTracks);
            tracksRetriever.Start(mbId);
        }

        public void CancelTracksRetrieving()
        {
            if (tracksRetriever != null)
            {
                tracksRetriever.Cancel();
            }
        }

        public sealed override string ToString()
        {
            if (string.IsNullOrEmpty(artist))
            {
                return album;
            }
            return string.Format("{0} - {1}", artist, album);
        }

        public int CompareTo(IAlbum obj)
        {
            if (obj == null)
            {
                throw new NullReferenceException();
            }
            // The comparison is case-insensitive on album, with artist breaking ties. It matches
            // Equals, so equal albums compare as 0.
            int result = string.Compare(Album, obj.Album, true);
            if (result == 0)
            {
                result = string.Compare(Artist, obj.Artist, true);
            }
            return result;
        }

        public bool Equals(IAlbum obj)
        {
            if (obj == null)
            {
                throw new NullReferenceException();
            }
            return string.Compare(Album, obj.Album, true) == 0 && string.Compare(Artist, obj.Artist, true) == 0;
        }
    }
}

namespace SearchMusic
{
    public abstract class SearchResultSortBase : System.Collections.IComparer
    {
        public virtual int Compare(object a, object b)
        {
            // Reference equality short-circuits before any type check, so comparing an object with
            // itself never throws, even for unsupported types.
            if (a == b)
            {
                return 0;
            }
            ITrack trackOfA = GetTrackOf(a);
            ITrack trackOfB = GetTrackOf(b);
            // Items are grouped by track first. A track, its search results and its "show all"
            // item stay together, and only within one track does the item kind decide the order.
            int trackComparison = CompareTracks(trackOfA, trackOfB);
            if (trackComparison != 0)
            {
                return trackComparison;
            }
            // Within one track the order is: the track itself (rank 0), then its search results
            // (rank 1), then the "show all" item (rank 2).
            int typeComparison = GetTypeRank(a).CompareTo(GetTypeRank(b));
            if (typeComparison != 0)
            {
                return typeComparison;
            }
            ISearchResult resultA = GetAsSearchResult(a);
            ISearchResult resultB = GetAsSearchResult(b);
            // Equal track and equal rank yet not both search results means two tracks or two "show
            // all" items compared as equal. This is traced with the artist characters and then
            // thrown as an ArgumentException.
            if (resultA == null || resultB == null)
            {
                string message = "ERROR: unexpected comparison in " + GetType() + "::GetAsSearchResult():\n"
                    + a.GetType() + " Artist=" + trackOfA.Artist + " Title=" + trackOfA.Title + " SeqNr=" + trackOfA.SequenceNumber + "\n"
                    + b.GetType() + " Artist=" + trackOfB.Artist + " Title=" + trackOfB.Title + " SeqNr=" + trackOfB.SequenceNumber + "\n";
                System.Diagnostics.Trace.WriteLine(message);
                System.Diagnostics.Trace.WriteLine("trackOfA->Artist:");
                global::Module1.TraceStringCharacters(trackOfA.Artist);
                System.Diagnostics.Trace.WriteLine("trackOfB->Artist:");
                global::Module1.TraceStringCharacters(trackOfB.Artist);
                throw new ArgumentException(message);
            }
            return CompareSearchResults(resultA, resultB);
        }

        protected abstract int CompareTracks(ITrack a, ITrack b);

        protected virtual int CompareSearchResults(ISearchResult a, ISearchResult b)
        {
            // Negation makes true sort before false. Music collection results come first, then
            // online store results, then videos.
            int result = -a.IsMusicCollectionSearchResult.CompareTo(b.IsMusicCollectionSearchResult);
            if (result != 0)
            {
                return result;
            }
            result = -a.IsAmazonSearchResult.CompareTo(b.IsAmazonSearchResult);
            if (result != 0)
            {
                return result;
            }
            result = -a.IsVideo.CompareTo(b.IsVideo);
            if (result != 0)
            {
                return result;
            }
            // Videos are ordered by rating and everything else by bitrate, each highest first. For
            // example, bitrates 320 and 128 give -(320.CompareTo(128)) = -1, so 320 comes first.
            if (a.IsVideo)
            {
                result = -a.Rating.CompareTo(b.Rating);
            }
            else
            {
                result = -a.Bitrate.CompareTo(b.Bitrate);
            }
            return result;
        }

        private ITrack GetTrackOf(object o)
        {
            ITrack track = o as ITrack;
            if (track != null)
            {
                return track;
            }
            ISearchResult searchResult = o as ISearchResult;
            if (searchResult != null)
            {
                return searchResult.Track;
            }
            ShowAllResultsOfTrackItem showAllItem = o as ShowAllResultsOfTrackItem;
            if (showAllItem != null)
            {
                return showAllItem.m_track;
            }
            // Only ITrack, ISearchResult and ShowAllResultsOfTrackItem are accepted. Any other
            // type thrown into the comparer throws here.
            throw new Exception("internal error in GetTrackOf");
        }

        private int GetTypeRank(object o)
        {
            if (o is ITrack)
            {
                return 0;
            }
            if (o is ISearchResult)
            {
                return 1;
            }
            if (o is ShowAllResultsOfTrackItem)
            {
                return 2;
            }
            // Must accept exactly the same types as GetTrackOf, since both are called for every
            // non-identical pair.
            throw new Exception("internal error in GetTypeOrder");
        }

        private ISearchResult GetAsSearchResult(object o)
        {
            return o as ISearchResult;
        }
    }

    public partial class SearchResult : ManagedInterfaces.BindableObject, ISearchResult, IDisposable
    {
        private unsafe global::CSMTrackItem* nativeResult;
        private string title;
        private string normalizedTitle;
        private string artist;
        private string nativeArtist;
        private string clipUID;
        private string pluginName;
        private string fullTitle;
        private int bitrate;
        private int rating;
        private bool isPlaying;
        private TormeraItems.ManagedTormeraItemState tormeraItem;
        private System.Windows.Media.Imaging.BitmapImage previewThumbnail;
        private bool isExtraInfoLoading;
        private ITrack track;

        private void UpdateExtraInfo()
        {
            base.Notify("Duration");
            base.Notify("UserRating");
            base.Notify("UploadDate");
            base.Notify("NoOfViews");
            base.Notify("CommentCount");
            base.Notify("LikesCount");
            base.Notify("DislikesCount");
            base.Notify("Description");
            base.Notify("Categories");
            base.Notify("Tags");
        }

        private void ReleaseAll()
        {
            ReleaseNativeResult();
        }

        public override string ToString()
        {
            return "SearchResult " + Artist + " - " + Title;
        }

        public void NormalizeTitle(BelsaTra.ArtistBrowser.TrackNameNormalizer normalizer)
        {
            normalizedTitle = normalizer.NormalizeTrackTitle(Artist, Title);
            // The normalizer may fall back to "Unknown". That result is discarded unless the raw
            // title itself contains "Unknown", in which case the raw title is kept.
            if (string.Compare(normalizedTitle, "Unknown", true) == 0 && !Title.Contains("Unknown"))
            {
                normalizedTitle = Title;
            }
        }

        public string Artist
        {
            // An explicitly set artist overrides the native artist. An empty string counts as
            // unset.
            get { return string.IsNullOrEmpty(artist) ? nativeArtist : artist; }
            set
            {
                // Write-once: after a non-empty artist is set, later assignments are ignored.
                if (string.IsNullOrEmpty(artist))
                {
                    artist = value;
                }
            }
        }

        public string Title { get { return title; } }

        public string NormalizedTitle { get { return normalizedTitle; } }

        public string Plugin { get { return pluginName; } }

        public unsafe bool IsVideo { get { return global::Module1.IsVideoTrackItem(nativeResult); } }

        public unsafe bool IsSlideshow { get { return global::Module1.IsSlideshowTrackItem(nativeResult); } }

        public string ClipUID { get { return clipUID; } }

        public TormeraItems.ManagedTormeraItemState TormeraItem { get { return tormeraItem; } }

        public bool IsMusicCollectionSearchResult { get { return false; } }

        public bool IsAmazonSearchResult { get { return false; } }

        public string Path { get { return string.Empty; } }

        public int Bitrate { get { return bitrate; } }

        public int Rating { get { return rating; } }

        public bool IsPlaying
        {
            get { return isPlaying; }
            set
            {
                if (isPlaying != value)
                {
                    isPlaying = value;
                    base.Notify("IsPlaying");
                }
            }
        }

        public string DisplayName { get { return fullTitle; } }

        public bool CanStartPlay { get { return true; } }

        public unsafe global::CSMTrackItem* NativeResult { get { return nativeResult; } }

        public bool IsExtraInfoLoading
        {
            get { return isExtraInfoLoading; }
            set { isExtraInfoLoading = value; }
        }

        public System.Windows.Media.Imaging.BitmapImage PreviewThumbnail { get { return previewThumbnail; } }

        public unsafe int UserRating { get { return global::Module1.GetTrackItemUserRating(nativeResult); } }

        public string FullTitle { get { return fullTitle; } }

        public void UpdateExtraInfoAndPreview()
        {
            // The thumbnail is fetched at most once while it stays non-null. The extra-info
            // notifications are raised on every call.
            if (previewThumbnail == null)
            {
                UpdatePreviewThumbnail();
            }
            UpdateExtraInfo();
        }

        /// <summary>
        /// Static, so toggling it affects the Display text of every SearchResult. Bindings are not
        /// notified when it changes.
        /// </summary>
        public static bool showRating = false;

        public virtual string Display
        {
            get
            {
                if (showRating)
                {
                    return "R" + Rating + " B" + Bitrate + " " + Title;
                }
                return Title;
            }
        }

        public virtual ITrack Track
        {
            get { return track; }
            set { track = value; }
        }

        public string Price { get { return string.Empty; } }

        /// <summary>
        /// The finalizer path releases only the native result. Managed work runs only on explicit
        /// Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseAll();
            }
            else
            {
                ReleaseNativeResult();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
