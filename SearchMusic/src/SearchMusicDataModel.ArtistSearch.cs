using System;
using System.Collections.Generic;
using System.ComponentModel;
using IxroVex.Discography;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// The artist search: the artist's id, its albums, their covers and tracks; and stopping a search.
    /// </summary>
    public partial class SearchMusicDataModel
    {
        /// <summary>
        /// Controller of the search for an artist.
        /// </summary>
        /// <param name="artist">
        /// The artist to search for.
        /// </param>
        /// <remarks>
        /// Resets this instance first, then searches asynchronously for the artist's albums.
        /// </remarks>
        public virtual void SearchForArtist(string artist)
        {
            searchResultProcessor.Reset();
            StopSearch();
            Reset();
            PauseVrMobile();
            // An empty artist name leaves the model reset and not searching.
            if (!String.IsNullOrEmpty(artist))
            {
                this.SearchingMode = SearchMode.Artist;
                this.isAmazonPrepare = true;
                this.isSearchPrepare = true;
                StartRetrieveAlbumsOfArtist(artist);
            }
        }

        /// <summary>
        /// Cancels every running part of the search and leaves the model not searching.
        /// </summary>
        private void StopSearch()
        {
            this.bestArtistRetriever.CancelAsync();
            this.albumsOfArtistRequest.Cancel();
            this.compilationRetriever.Cancel();
            CancelAlbumsTrackRetrieving();
            this.searchMusicBusinessLogic.StopSearch();
            this.amazonSearcher.StopSearch();
            // Batches of the stopped search that still arrive are dropped by the intake.
            lock (this.searchResultProcessor)
            {
                this.searchNumber++;
            }
            this.isSearchPrepare = false;
            this.isAmazonPrepare = false;
            this.SearchingMode = SearchMode.None;
        }

        /// <summary>
        /// Pauses the mobile recording so the search has the connection.
        /// </summary>
        private void PauseVrMobile()
        {
            this.searchMusicBusinessLogic.PauseVrMobile();
        }

        /// <summary>
        /// Finds the id of the best-matching artist (e.Argument: the name); null when none matches.
        /// </summary>
        /// <remarks>
        /// The metadata service is asked for the name and for each other spelling the artist-synonym
        /// object gives; the artist with the highest score wins.
        /// </remarks>
        private unsafe void DoWork_RetrieveBestArtist(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            string bestArtistId = null;
            int bestScore = 0;
            global::CMusicBrainz musicBrainz = default(global::CMusicBrainz);
            global::CMusicBrainz.Init(&musicBrainz, this.searchMusicBusinessLogic.GetMusicBrainzWebServiceUrl(), this.searchMusicBusinessLogic.GetHTTPProxy());
            try
            {
                foreach (string spelling in global::CArtistSynonyme.GetSynonymes(this.artistSynonyme, (string)e.Argument))
                {
                    if (worker.CancellationPending)
                    {
                        break;
                    }
                    // Columns: artist id, name, score.
                    foreach (string[] artist in global::CMusicBrainz.Query(&musicBrainz, "artist", "name", spelling))
                    {
                        int score;
                        if (artist.Length >= 3 && int.TryParse(artist[2], out score) && score > bestScore)
                        {
                            bestScore = score;
                            bestArtistId = artist[0];
                        }
                    }
                }
            }
            finally
            {
                global::CMusicBrainz.Release(&musicBrainz);
            }
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                e.Result = bestArtistId;
            }
        }

        /// <summary>
        /// Shows the artist's albums and starts their cover and track retrieval; with no album the
        /// no-results state is shown.
        /// </summary>
        private void RunWorkerCompleted_RetrieveAlbumsOfArtist(object sender, RunWorkerCompletedEventArgs e)
        {
            // A request of an artist search that was replaced meanwhile brings nothing into the new search.
            if (this.SearchingMode != SearchMode.Artist)
            {
                return;
            }
            bool succeeded = !isClosing && !e.Cancelled && e.Error == null;
            if (succeeded && e.Result != null)
            {
                string artist = this.artistSearchView.GenericAlbumAll.Artist;
                foreach (MusicReleaseGroup releaseGroup in (List<MusicReleaseGroup>)e.Result)
                {
                    SearchResultsAlbum album = new SearchResultsAlbum(releaseGroup.Name, artist);
                    album.MusicBrainzId = releaseGroup.MusicBrainzId;
                    album.CoverUrl = releaseGroup.UrlToCoverPicture;
                    album.AmazonId = releaseGroup.ASIN;
                    album.Year = (short)releaseGroup.ReleaseYear;
                    this.artistSearchView.AddAlbum(album);
                    // Without an id neither tracks nor cover can be asked for.
                    if (!String.IsNullOrEmpty(album.MusicBrainzId))
                    {
                        StartRetrieverCoverAndTracksOfAlbum(album);
                    }
                }
                TryStartAmazonSearchForArtistView();
            }
            this.isAmazonPrepare = false;
            if (artistSearchView.Albums.Count > 0)
            {
                this.UpdateAlbumsWishedState(artistSearchView.Albums, this.wishlistBL.RetrieveWishedAlbums());
            }
            isSearchPrepare = (artistSearchView.Albums.Count != 0);
            if (succeeded && artistSearchView.Albums.Count == 0)
            {
                DoesSearchForArtistProvideNoResultsProperty = true;
            }
            System.Diagnostics.Trace.WriteLine(string.Format("SearchMusic: discography in {0} ms", global::Module1.GetTickCount() - this.m_nArtistDiscographyTicks));
        }

        /// <summary>
        /// Normalizes the titles of an album's retrieved tracks (sender: the album), so the results'
        /// normalized titles match them, and starts the search for them unless a new search has removed
        /// the album. Runs before the album adds the tracks.
        /// </summary>
        private void RunWorkerCompleted_RetrieveTracks(object sender, RunWorkerCompletedEventArgs e)
        {
            if (isClosing || e.Cancelled || e.Error != null)
            {
                return;
            }
            // Taken before the album is looked for: a search replaced after this drops the batches.
            int search = this.searchNumber;
            SearchResultsTrack[] tracks = e.Result as SearchResultsTrack[];
            if (tracks != null)
            {
                foreach (SearchResultsTrack track in tracks)
                {
                    track.NormalizeTitle(this.trackNameNormalizer);
                }
                if (this.artistSearchView.Albums.Contains((IAlbum)sender))
                {
                    StartSearchForTracks(tracks, search);
                }
            }
        }
    }
}
