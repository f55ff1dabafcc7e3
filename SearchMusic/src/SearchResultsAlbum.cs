/*
 * Holds one album of the search with its tracks and its cover, and fills both in the background.
 * RetrieveTracks passes the MusicBrainz id to a retriever. When that finishes, Tracks gets an
 * album row followed by the retrieved tracks, and OnTracksAvailable is raised. Only one track
 * retrieval may run at a time. RetrieveCover fetches the cover through either an auto-tagger or a
 * cover retriever; a loading placeholder keeps it from starting twice. Albums compare and match by
 * album title, then artist, ignoring case.
 */
#define TRACE
using System;
using System.Collections.Generic;
#pragma warning disable 0436
#pragma warning disable 0105

namespace SearchMusic
{
    public sealed class SearchResultsAlbum : ManagedInterfaces.BindableObject, IAlbum
    {
        private string album;
        private string artist;
        private string mbId;
        private string coverUrl;
        private string amazonId;
        /// <summary>
        /// Empty before RetrieveCover, "loading..." while a fetch runs, then the value returned by
        /// the fetch. CoverUrl is only stored.
        /// </summary>
        private string cover;
        private bool wished;
        private short year;
        private System.Collections.ObjectModel.ObservableCollection<ITrack> tracks;
        /// <summary>
        /// Created empty here and only exposed through TracksAndSearchResults.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<object> tracksAndSearchResults;
        /// <summary>
        /// Non-null only while a track retrieval runs. RetrieveTracks refuses to start while it is
        /// set, and the completion handler clears it.
        /// </summary>
        private MusicBrainzRetriever tracksRetriever;

        private void RunWorkerCompleted_RetrieveTracks(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Cleared first, so a failed or cancelled retrieval also frees the album for another
            // RetrieveTracks call.
            tracksRetriever = null;
            // On cancel, error or no result, the method returns before OnTracksAvailable, so
            // listeners are not told.
            if (e.Cancelled || e.Error != null || e.Result == null)
            {
                return;
            }
            SearchResultsTrack[] resultTracks = e.Result as SearchResultsTrack[];
            // An album row built from this album's artist and title is appended first, then the
            // retrieved tracks: three retrieved tracks add four entries. An empty array adds
            // nothing, but OnTracksAvailable is still raised.
            if (resultTracks.Length > 0)
            {
                SearchResultsTrack albumTrack = new SearchResultsTrack(Artist, Album);
                tracks.Add(albumTrack);
                for (int index = 0; index < resultTracks.Length; index++)
                {
                    tracks.Add(resultTracks[index]);
                }
            }
            // Copied to a local so the handler cannot turn null between the check and the call.
            TracksAvailable handler = OnTracksAvailable;
            if (handler != null)
            {
                handler(this);
            }
        }

        private void RunWorkerCompleted_RetrieveCover(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null && e.Result != null)
            {
                Cover = e.Result as string;
            }
            else
            {
                // A failed fetch resets Cover to empty, which lets a later RetrieveCover call try
                // again.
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

        /// <summary>
        /// Artist, MusicBrainzId, CoverUrl and AmazonId change without notification; only Cover,
        /// IsWished and Year raise one.
        /// </summary>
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
            // Starts only when no cover is set and none is loading; the "loading..." placeholder
            // makes a second call do nothing until the result arrives. The auto-tagger is asked by
            // AmazonId and sets Cover from its callback.
            if (string.IsNullOrEmpty(cover) && autoTagger != null)
            {
                Cover = "loading...";
                autoTagger.GetCoverAsynchronously(amazonId, new AutoTag.CoverResultDelegate(coverPath => Cover = coverPath));
            }
        }

        public void RetrieveCover(CoverRetriever coverRetriever)
        {
            // Uses the same guard as the other overload; the result comes back through
            // RunWorkerCompleted_RetrieveCover.
            if (string.IsNullOrEmpty(cover) && coverRetriever != null)
            {
                Cover = "loading...";
                coverRetriever.Start(new System.ComponentModel.RunWorkerCompletedEventHandler(RunWorkerCompleted_RetrieveCover));
            }
        }

        public void RetrieveTracks(TracksRetriever retriever)
        {
            // Throws while a retrieval is still running. Once the completion handler has run, the
            // field is null again and a new call is accepted. The MusicBrainz id is the key passed
            // to the retriever.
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
            // Asks the running retriever to stop. A completion reported as cancelled adds no
            // tracks and raises no event.
            if (tracksRetriever != null)
            {
                tracksRetriever.Cancel();
            }
        }

        public sealed override string ToString()
        {
            // With an artist the text is "Artist - Album"; without one it is only the album title.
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
            // Case-insensitive: album title first, and artist only on a tie. A null argument
            // throws NullReferenceException.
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
            // Matches on the same two keys, ignoring case, so Equals agrees with CompareTo
            // returning 0.
            return string.Compare(Album, obj.Album, true) == 0 && string.Compare(Artist, obj.Artist, true) == 0;
        }
    }
}
