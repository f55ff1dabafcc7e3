/*
 * Defines the search results and tracks that the album and all-tracks views group together.
 * MusicCollectionSearchResult holds a hit from the local music collection, copied from a native
 * MOTrackSearchResult. AmazonSearchResult holds a store hit built from artist, title and link; its
 * album data is filled in by setters afterwards. WrongSearchResult only changes how a SearchResult
 * is displayed. SearchResultsTrack is the group node: a view finds or creates one per artist and
 * title, sets each result's Track to it and passes the result to AddSearchResult, which forwards
 * it to a LimitedResultCollection capped by a static per-plugin limit. ShowAllResultsOfTrackItem
 * is a collection entry that, on ShowAll, pushes all of a track's results into the collection and
 * then removes itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using TormeraItems;
using System.Windows.Media.Imaging;
using ManagedInterfaces;
using IMusicOrganizer;
using System.Windows;
using System.Runtime.InteropServices;

using BelsaTra;
using BelsaTra.ArtistBrowser;

namespace SearchMusic
{
    /// <summary>
    /// Every ISearchResult member is served from constructor-filled fields or fixed values; only
    /// IsPlaying raises a change notification through BindableObject.Notify, and only when its
    /// value actually changes.
    /// </summary>
    internal sealed class MusicCollectionSearchResult : BindableObject, ISearchResult, IDisposable
    {
        #region Private members

        private String       artist;
        private String       title;
        private String       normalizedTitle;
        private String       path;
        private bool         isVideo;
        private int          bitrate;
        private int          rating;
        private bool         isPlaying;
        /// <summary>
        /// Created fresh for each result and exposed unchanged through TormeraItem; nothing in this
        /// class sets any of its state.
        /// </summary>
        private ManagedTormeraItemState tormeraItem;
        /// <summary>
        /// Back-reference to the SearchResultsTrack a view grouped this result under; it stays null
        /// until a view assigns Track.
        /// </summary>
        private ITrack       track;

        #endregion

        // constructor
        unsafe public MusicCollectionSearchResult(MOTrackSearchResult* moTrackSearchResult)
        {
            // copy search result data
            artist = new String(moTrackSearchResult->artist.GetString());
            // Each native field is turned into a new managed String built from GetString, so
            // Artist, Title and Path afterwards read only managed data.
            title  = new String(moTrackSearchResult->title.GetString());
            // The normalized title starts equal to the raw title, so NormalizedTitle and
            // DisplayName return something usable even if NormalizeTitle is never called.
            normalizedTitle = title;

            // create tormera item
            tormeraItem = new ManagedTormeraItemState();

            path  = new String(moTrackSearchResult->path.GetString());

            // A new result never starts as playing; only the IsPlaying setter changes this and
            // notifies bindings.
            isPlaying = false;
        }

        /// <summary>
        /// Both disposal paths end in ReleaseNative: the managed path reaches it through here, and
        /// the non-disposing path calls it directly from Dispose(bool).
        /// </summary>
        private void ReleaseManaged()
        {
            ReleaseNative();
        }

        private void ReleaseNative()
        {
        }

        /// <summary>
        /// disposing is true when called from Dispose(); the false branch follows the finalizer
        /// side of the usual pattern, where managed objects must not be touched and only native
        /// cleanup runs.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after cleanup keeps the runtime from finalizing an object
            // whose resources were already released.
            GC.SuppressFinalize(this);
        }

        #region ISearchResultImplementation

        /// <summary>
        /// The setter lets callers replace the artist after construction; it raises no change
        /// notification, so bound views only see the new value when they read it again.
        /// </summary>
        public String Artist
        {
            get
            {
                String text;
                text = artist;
                return text;
            }
            set
            {
                artist = value;
            }
        }

        public String Title
        {
            get
            {
                String text;
                text = title;
                return text;
            }
        }
        /// <summary>
        /// Asks the normalizer for a cleaned title built from artist and raw title. If the result
        /// is "Unknown" in any letter case, and the raw title does not contain "Unknown" (a
        /// case-sensitive check), the raw title is kept instead. For example, raw title "track01"
        /// normalized to "unknown" leaves NormalizedTitle as "track01", while raw title "Unknown
        /// Song" keeps whatever the normalizer returned.
        /// </summary>
        public void NormalizeTitle(TrackNameNormalizer normalizer)
        {
            normalizedTitle = normalizer.NormalizeTrackTitle(Artist, Title);
            if (String.Compare(normalizedTitle, "Unknown", true) == 0 && !Title.Contains("Unknown"))
            {
                // Filename is unknown => just take the original title
                normalizedTitle = Title;
            }
        }

        public String NormalizedTitle
        {
            get
            {
                String text;
                text = normalizedTitle;
                return text;
            }
        }

        /// <summary>
        /// Local collection hits report an empty plugin name, whereas AmazonSearchResult reports
        /// "Amazon".
        /// </summary>
        public String Plugin
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public bool IsVideo
        {
            get
            {
                bool flag;
                flag = isVideo;
                return flag;
            }
        }

        public bool IsSlideshow
        {
            get
            {
                bool flag;
                flag = false;
                return flag;
            }
        }

        public String ClipUID
        {
            get
            {
                String text;
                text = null;
                return text;
            }
        }

        public bool IsProcessing
        {
            get
            {
                bool flag;
                flag = false;
                return flag;
            }
        }

        public ManagedTormeraItemState TormeraItem
        {
            get
            {
                ManagedTormeraItemState managedTormeraItemState;
                managedTormeraItemState = tormeraItem;
                return managedTormeraItemState;
            }
        }

        /// <summary>
        /// These two flags let callers tell the result kinds apart without type checks; this class
        /// answers true and false, and AmazonSearchResult the reverse.
        /// </summary>
        public bool IsMusicCollectionSearchResult
        {
            get
            {
                bool flag;
                flag = true;
                return flag;
            }
        }

        public bool IsAmazonSearchResult
        {
            get
            {
                bool flag;
                flag = false;
                return flag;
            }
        }

        public String Path
        {
            get
            {
                String text;
                text = path;
                return text;
            }
        }

        public int Bitrate
        {
            get
            {
                int num;
                num = bitrate;
                return num;
            }
        }

        public int Rating
        {
            get
            {
                int num;
                num = rating;
                return num;
            }
        }

        /// <summary>
        /// Comparing before assigning means only real changes fire Notify("IsPlaying"), so setting
        /// the same state again causes no extra UI update.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                bool flag;
                flag = isPlaying;
                return flag;
            }
            set
            {
                if (isPlaying != value)
                {
                    isPlaying = value;
                    Notify("IsPlaying");
                }
            }
        }

        /// <summary>
        /// Returns the normalized title, so its value depends on whether NormalizeTitle has already
        /// run.
        /// </summary>
        public String DisplayName
        {
            get
            {
                String text;
                text = normalizedTitle;
                return text;
            }
        }

        /// <summary>
        /// A local hit can always be started, whereas AmazonSearchResult allows play only when it
        /// has a preview URL.
        /// </summary>
        public bool CanStartPlay
        {
            get
            {
                bool flag;
                flag = true;
                return flag;
            }
        }

        /// <summary>
        /// Apart from Track and Display, the members from here to the end of the region return
        /// fixed empty, zero or null values, since a collection hit carries none of this metadata.
        /// </summary>
        public BitmapImage PreviewThumbnail
        {
            get
            {
                BitmapImage bitmapImage;
                bitmapImage = null;
                return bitmapImage;
            }
        }

        public String Duration
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public int UserRating
        {
            get
            {
                int num;
                num = 0;
                return num;
            }
        }

        public String UploadDate
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String NoOfViews
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String CommentCount
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String LikesCount
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String DislikesCount
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String Description
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String Categories
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String Tags
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String FullTitle
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String FavIcon
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        /// <summary>
        /// When the shared SearchResult.showRating switch is on, the bitrate is prefixed with "B":
        /// bitrate 192 and title "Song" give "B192 Song". Otherwise only the raw title is shown,
        /// not the normalized one.
        /// </summary>
        public String Display
        {
            get
            {
                String text;
                if (SearchResult.showRating)
                {
                    text = "B" + Bitrate + " " + Title;
                }
                else
                {
                    text = Title;
                }
                return text;
            }
        }

        public ITrack Track
        {
            get
            {
                ITrack iTrack;
                iTrack = track;
                return iTrack;
            }
            set
            {
                track = value;
            }
        }

        public String Price
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        #endregion
    }

    /// <summary>
    /// Reuses everything from a SearchResult built over a native CSMTrackItem and overrides only
    /// Display; AllTracksView files every such result under one shared generic track rather than
    /// under its own artist and title.
    /// </summary>
    internal class WrongSearchResult : SearchResult
    {
        // constructor
        unsafe public WrongSearchResult(CSMTrackItem* nativeResult)
            :
            base(nativeResult)
        {
        }

        public override String Display
        {
            get
            {
                String displayString;

                // The text is built in two parts: an optional rating and bitrate prefix, then
                // either "Artist - Title" or just the title.
                displayString = "";
                if (showRating)
                {
                    // prepend rating info
                    displayString = "R" + Rating + " B" + Bitrate + " ";
                }

                // The artist is left out when it is empty or contains "unknown" in any case. With
                // showRating on, rating 3, bitrate 128, artist "Band" and title "Song" give "R3
                // B128 Band - Song"; with artist "Unknown Artist" the result is "R3 B128 Song".
                if (!String.IsNullOrEmpty(Artist) && !Artist.ToLower().Contains("unknown"))
                {
                    displayString += Artist + " - " + Title;
                }
                else
                {
                    displayString += Title;
                }
                return displayString;
            }
        }
    }

    /// <summary>
    /// Result of a music search
    /// </summary>
    public sealed class SearchResultsTrack : BindableObject, ITrack
    {
        #region Private members

        private String      artist;
        private String      title;
        private String      normalizedTitle;
        private int         maxResultsPerPlugin;
        private bool        wished;
        /// <summary>
        /// Zero means the entry has no position in an album. AlbumView adds only tracks numbered
        /// above zero to the collection, and matches album-level Amazon results only against the
        /// zero entry.
        /// </summary>
        private ushort      sequenceNumber;
        private bool        isTrackInDB;
        /// <summary>
        /// Receives results from AddSearchResult and applies the per-plugin limit;
        /// ResetSearchResults replaces it with a new instance rather than emptying it.
        /// </summary>
        private LimitedResultCollection resultCollection;
        /// <summary>
        /// The observable list that bindings read; its Add events make the track notify
        /// "SearchResults".
        /// </summary>
        private ObservableCollection<ISearchResult> searchResults;

        /// <summary>
        /// Shared by all tracks and read whenever a track builds its LimitedResultCollection. It
        /// must therefore be set through SetMaxResultsPerPlugin before tracks are created or reset;
        /// until then it holds the int default of 0.
        /// </summary>
        private static int s_maxResultsPerPlugin;

        #endregion

        /// <summary>
        /// called as SearchResults collection has changed
        /// </summary>
        private void searchResults_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

            // Only Add actions raise the notification; the Clear in ResetSearchResults produces a
            // Reset action, and removals or replacements are ignored here too.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // first or repeated result -> update
                    Notify("SearchResults");
                    break;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public SearchResultsTrack(String artist, String title)
        {
            this.artist = artist;
            this.title = title;

            wished = false;
            sequenceNumber = 0;
            isTrackInDB = false;

            searchResults = new ObservableCollection<ISearchResult>();
            // Subscribing through the SearchResults property reaches the collection just created;
            // this happens before ResetSearchResults, so the handler is already attached for any
            // later adds.
            SearchResults.CollectionChanged += searchResults_CollectionChanged;

            normalizedTitle = title;

            // ResetSearchResults is what creates the first LimitedResultCollection; without this
            // call AddSearchResult would dereference a null field.
            ResetSearchResults();
        }

        /// <summary>
        /// called once at the beginning
        /// </summary>
        public static void SetMaxResultsPerPlugin(int n)
        {
            s_maxResultsPerPlugin = n;
        }

        /// <summary>
        /// Add a new search result to the track
        /// </summary>
        public void AddSearchResult(ISearchResult searchResult, ISearchResultCollection collection)
        {
            // The result goes to the limited collection together with the owning
            // ISearchResultCollection, so LimitedResultCollection decides what is shown; nothing
            // is added to SearchResults directly here.
            resultCollection.Add(searchResult, collection);
        }

        /// <summary>
        /// Reset all search results
        /// </summary>
        public void ResetSearchResults()
        {
            // A new limiter is built rather than emptied, so each reset picks up the current
            // static limit.
            resultCollection = new LimitedResultCollection(s_maxResultsPerPlugin);
            searchResults.Clear();
        }

        /// <summary>
        /// Adds all results of the passed collection to the track's collection
        /// </summary>
        public void AddAllSearchResults(ISearchResultCollection collection)
        {
            // ShowAllResultsOfTrackItem.ShowAll calls this to push all of the track's results into
            // the passed collection.
            resultCollection.AddAllResults(collection);
        }


        #region ITrackImplementation

        public String Artist { get { return artist; } }

        public String Title { get { return title; } }
        /// <summary>
        /// Unlike the search result classes, no "Unknown" fallback applies here; whatever the
        /// normalizer returns becomes the normalized title.
        /// </summary>
        public void NormalizeTitle(TrackNameNormalizer normalizer)
        {
            normalizedTitle = normalizer.NormalizeTrackTitle(Artist, Title);
        }

        public String NormalizedTitle { get { return normalizedTitle; } }

        public bool IsWished
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return wished;
            }
            set
            {
                if (wished != value)
                {
                    wished = value;
                    Notify("IsWished");
                }
            }
        }

        /// <summary>
        /// Assignments raise no change notification, unlike IsWished and IsTrackInDB, so bindings
        /// to TitlePrefixedWithSequenceNumber are not refreshed when the number changes.
        /// </summary>
        public ushort SequenceNumber
        {
            get
            {
                return sequenceNumber;
            }
            set
            {
                if (sequenceNumber != value)
                {
                    sequenceNumber = value;
                }
            }
        }

        public bool IsTrackInDB
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return isTrackInDB;
            }
            set
            {
                if (isTrackInDB != value)
                {
                    isTrackInDB = value;
                    Notify("IsTrackInDB");
                }
            }
        }

        public bool IsPlaying
        {
            get
            {
                bool flag;
                flag = false;
                return flag;
            }
        }

        public ObservableCollection<ISearchResult> SearchResults
        {
            get
            {
                ObservableCollection<ISearchResult> observableCollection;
                observableCollection = searchResults;
                return observableCollection;
            }
        }

        public String TitlePrefixedWithSequenceNumber
        {
            get
            {
                String text;
                String sequenceText;
                sequenceText = null;
                if (sequenceNumber > 0 && !String.IsNullOrEmpty(title))
                {
                    // Pads the number to at least two digits, or to the rounded-up base-10
                    // logarithm when that is larger. For 7, Log10 is 0.85 and its ceiling is 1, so
                    // "D2" gives "07 Intro"; for 150 the ceiling is 3, so "D3" gives "150 Intro".
                    // A null or empty title drops the number and returns the title unchanged.
                    sequenceText = sequenceNumber.ToString("D" + Math.Max(2, (int)Math.Ceiling(Math.Log10(sequenceNumber))));
                    text = string.Format("{0} {1}", sequenceText, title);
                }
                else
                {
                    text = title;
                }
                return text;
            }
        }

        #endregion

        #region IComparableImplementation

        /// <summary>
        /// Picks one of several formats. With a sequence number and a title, it gives "03 Band -
        /// Song", or "03 Song" when the artist is empty. Without a number, it gives "Band - Song",
        /// or only the title or only the artist when the other one is empty. A sequence number with
        /// an empty title falls through to the unnumbered cases, giving "Band".
        /// </summary>
        public sealed override String ToString()
        {
            String text;
            String sequenceText;
            sequenceText = null;
            if (sequenceNumber > 0 && !String.IsNullOrEmpty(title))
            {
                sequenceText = sequenceNumber.ToString("D" + Math.Max(2, (int)Math.Ceiling(Math.Log10(sequenceNumber))));
                if (String.IsNullOrEmpty(artist))
                {
                    text = string.Format("{0} {1}", sequenceText, title);
                }
                else
                {
                    text = string.Format("{0} {1} - {2}", sequenceText, artist, title);
                }
            }
            else if (String.IsNullOrEmpty(artist))
            {
                text = title;
            }
            else if (string.IsNullOrEmpty(title))
            {
                text = artist;
            }
            else
            {
                text = artist + " - " + title;
            }
            return text;
        }

        /// <summary>
        /// Implements IComparable interface
        /// </summary>
        public int CompareTo(ITrack obj)
        {
            // Orders by artist, then by title, both with culture-sensitive string.Compare. As a
            // last tie-breaker it compares artist plus title ordinally, so strings the culture
            // treats as equal but that differ in code units still sort apart. A null argument
            // throws NullReferenceException rather than sorting first, and the same instance
            // always compares equal; AllTracksViewSort sorts by this.
            int comparison, result;
            if (obj == null)
            {
                throw new NullReferenceException();
            }
            if (this == obj)
            {
                result = 0;
            }
            else
            {
                comparison = string.Compare(artist, obj.Artist);
                if (comparison == 0)
                {
                    comparison = string.Compare(title, obj.Title);
                    if (comparison == 0)
                    {
                        comparison = string.CompareOrdinal(this.artist + this.title, obj.Artist + obj.Title);
                    }
                }
                result = comparison;
            }
            return result;
        }

        #endregion

        #region IEqualityComparerImplementation

        /// <summary>
        /// Combines both string hashes, with a factor of 13 on the title, so swapping artist and
        /// title usually changes the hash. Both fields must be non-null, since GetHashCode is
        /// called on each. AllTracksView's dictionary relies on this, together with Equals, to
        /// merge tracks that have the same artist and title.
        /// </summary>
        public sealed override int GetHashCode()
        {
            int num;
            num = artist.GetHashCode() + title.GetHashCode() * 13;
            return num;
        }

        /// <summary>
        /// Implements IEquals interface
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(Object obj)
        {
            // Null or any object that is not a SearchResultsTrack is unequal. Otherwise equality
            // means CompareTo returns zero, so two separately created tracks with the same artist
            // and title are equal.
            bool result;
            SearchResultsTrack searchResultsTrack;
            searchResultsTrack = (obj as SearchResultsTrack);
            if (searchResultsTrack != null)
            {
                result = CompareTo(obj as ITrack) == 0;
            }
            else
            {
                result = false;
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Utility class to show all search results of a track
    /// </summary>
    public class ShowAllResultsOfTrackItem
    {
        #region Public members

        /// <summary>
        /// Public fields set once by the constructor. ShowAll expects m_track to be a
        /// SearchResultsTrack; a track of another ITrack type leaves the cast null and makes the
        /// call throw.
        /// </summary>
        public ITrack m_track;
        public ISearchResultCollection m_tracksAndSearchResults;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ShowAllResultsOfTrackItem(ITrack track, ISearchResultCollection tracksAndSearchResults)
        {

            m_track = track;
            m_tracksAndSearchResults = tracksAndSearchResults;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The item sits in the collection as an extra entry for a track. ShowAll hands the whole
        /// collection to the track so all of its results are added, then removes this item, so it
        /// is no longer listed.
        /// </summary>
        public void ShowAll()
        {
            SearchResultsTrack searchResultsTrack;
            searchResultsTrack = null;
            searchResultsTrack = (m_track as SearchResultsTrack);
            searchResultsTrack.AddAllSearchResults(m_tracksAndSearchResults);
            m_tracksAndSearchResults.Remove(this);
        }

        #endregion
    }

    /// <summary>
    /// Result of an Amazon search
    /// </summary>
    public sealed class AmazonSearchResult : BindableObject, ISearchResult, IDisposable
    {
        #region Private members

        /// <summary>
        /// Static, so every Amazon result shares one icon string. It is fetched from FavIconHelper
        /// on first use and fetched again only while it is still empty.
        /// </summary>
        private static String favIcon = String.Empty;

        private String artist;
        private String title;
        private String normalizedTitle;
        private String path;
        private bool isVideo;
        private int bitrate;
        private int rating;
        private bool isPlaying;
        private ManagedTormeraItemState tormeraItem;
        private String price;
        private String detailUrl;
        private String album;
        private String asin;
        private String previewURL_;
        /// <summary>
        /// Marks a hit for a whole album: AlbumView matches such hits only against the album's
        /// zero-numbered entry, and AllTracksView skips them entirely.
        /// </summary>
        private bool isAlbum_;
        private int numberOfTracks_;
        /// <summary>
        /// The actually assigned track
        /// </summary>
        private ITrack track;


        #endregion

        // constructor
        unsafe public AmazonSearchResult(String artist, String title, String url)
        {
            // The url becomes DetailUrl. Album, ASIN, Price, PreviewURL, IsAlbum and
            // NumberOfTracks stay unset until their setters fill them after construction, and path
            // stays null.
            this.artist = artist;
            this.detailUrl = url;

            this.title = title;
            // As with collection hits, the normalized title starts as the raw title until
            // NormalizeTitle runs.
            this.normalizedTitle = title;

            // create an tormera item out of this
            this.tormeraItem = new ManagedTormeraItemState();

            this.isPlaying = false;
        }

        /// <summary>
        /// Same disposal chain as MusicCollectionSearchResult: the managed and the native path both
        /// end in ReleaseNative.
        /// </summary>
        private void ReleaseManaged()
        {
            ReleaseNative();
        }

        private void ReleaseNative()
        {
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region ISearchResultImplementation

        public String Artist
        {
            get
            {
                String text;
                text = artist;
                return text;
            }
            set
            {
                artist = value;
            }
        }

        public String Title
        {
            get
            {
                String text;
                text = title;
                return text;
            }
        }

        public String NormalizedTitle
        {
            get
            {
                String text;
                text = normalizedTitle;
                return text;
            }
        }

        public String Plugin
        {
            get
            {
                String text;
                text = "Amazon";
                return text;
            }
        }

        public bool IsVideo
        {
            get
            {
                bool flag;
                flag = false;
                return flag;
            }
        }

        public bool IsSlideshow
        {
            get
            {
                bool flag;
                flag = false;
                return flag;
            }
        }

        public String ClipUID
        {
            get
            {
                String text;
                text = null;
                return text;
            }
        }

        public ManagedTormeraItemState TormeraItem
        {
            get
            {
                ManagedTormeraItemState managedTormeraItemState;
                managedTormeraItemState = tormeraItem;
                return managedTormeraItemState;
            }
        }

        public bool IsMusicCollectionSearchResult
        {
            get
            {
                bool flag;
                flag = false;
                return flag;
            }
        }

        public bool IsAmazonSearchResult
        {
            get
            {
                bool flag;
                flag = true;
                return flag;
            }
        }

        public String Path
        {
            get
            {
                String text;
                text = path;
                return text;
            }
        }

        public int Bitrate
        {
            get
            {
                int num;
                num = 0;
                return num;
            }
        }

        /// <summary>
        /// Fixed at -1 for every Amazon hit, which differs from the 0 that this class reports for
        /// Bitrate and UserRating.
        /// </summary>
        public int Rating
        {
            get
            {
                int num;
                num = -1;
                return num;
            }
        }

        public bool IsPlaying
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                flag = isPlaying;
                return flag;
            }
            set
            {
                if (isPlaying != value)
                {
                    isPlaying = value;
                    Notify("IsPlaying");
                }
            }
        }

        public String DisplayName
        {
            get
            {
                String text;
                text = normalizedTitle;
                return text;
            }
        }

        /// <summary>
        /// Play is possible only once a non-empty PreviewURL has been assigned; Path is never set
        /// for these hits.
        /// </summary>
        public bool CanStartPlay
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return !String.IsNullOrEmpty(PreviewURL);
            }
        }

        public BitmapImage PreviewThumbnail
        {
            get
            {
                BitmapImage bitmapImage;
                bitmapImage = null;
                return bitmapImage;
            }
        }

        public String Duration
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public int UserRating
        {
            get
            {
                int num;
                num = 0;
                return num;
            }
        }

        public String UploadDate
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String NoOfViews
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String CommentCount
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String LikesCount
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String DislikesCount
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String Description
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String Categories
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        public String Tags
        {
            get
            {
                String text;
                text = String.Empty;
                return text;
            }
        }

        /// <summary>
        /// Unlike the collection result, FullTitle is filled, built as "Artist - Title" from the
        /// raw title rather than the normalized one; a null artist yields " - Title".
        /// </summary>
        public String FullTitle
        {
            get
            {
                String text;
                text = artist + " - " + Title;
                return text;
            }
        }

        public String FavIcon
        {
            get
            {
                if (String.IsNullOrEmpty(favIcon))
                {
                    favIcon = FavIconHelper.GetFavIcon();
                }
                String text;
                text = favIcon;
                return text;
            }
        }

        /// <summary>
        /// Shows the raw title with no rating or bitrate prefix, whatever the value of showRating.
        /// </summary>
        public String Display
        {
            get
            {
                String text;
                text = Title;
                return text;
            }
        }

        public String PreviewURL
        {
            get
            {
                String text;
                text = previewURL_;
                return text;
            }
            set
            {
                previewURL_ = value;
            }
        }

        public ITrack Track
        {
            get
            {
                ITrack iTrack;
                iTrack = track;
                return iTrack;
            }
            set
            {
                track = value;
            }
        }

        public String Price
        {
            get
            {
                String text;
                text = price;
                return text;
            }
            set
            {
                price = value;
            }
        }

        public String DetailUrl
        {
            get
            {
                String text;
                text = detailUrl;
                return text;
            }
        }

        /// <summary>
        /// The setter only takes effect while the album is still null or empty, so the first
        /// non-empty value sticks: setting "A" and then "B" leaves "A". AlbumView compares this
        /// value with its album name and drops track hits from other albums.
        /// </summary>
        public String Album
        {
            get
            {
                String text;
                text = album;
                return text;
            }
            set
            {
                if (String.IsNullOrEmpty(album))
                {
                    album = value;
                }
            }
        }

        public String ASIN
        {
            get
            {
                String text;
                text = asin;
                return text;
            }
            set
            {
                asin = value;
            }
        }

        public bool IsAlbum
        {
            get
            {
                bool flag;
                flag = isAlbum_;
                return flag;
            }
            set
            {
                isAlbum_ = value;
            }
        }

        public int NumberOfTracks
        {
            get
            {
                int num;
                num = numberOfTracks_;
                return num;
            }
            set
            {
                numberOfTracks_ = value;
            }
        }

        #endregion

        /// <summary>
        /// Same rule as in MusicCollectionSearchResult: a normalized "Unknown", in any letter case,
        /// is replaced by the raw title unless the raw title itself contains "Unknown".
        /// </summary>
        public void NormalizeTitle(TrackNameNormalizer normalizer)
        {
            normalizedTitle = normalizer.NormalizeTrackTitle(Artist, Title);
            if (String.Compare(normalizedTitle, "Unknown", true) == 0 && !Title.Contains("Unknown"))
            {
                // Filename is unknown => just take the original title
                normalizedTitle = Title;
            }
        }
    }
}
