using System;

namespace SearchMusic
{
    /// <summary>
    /// The managed side's access to the native business logic of the search screen: its settings
    /// (kept in the settings file), the track buyer, the search engine, the extra info of a found track.
    /// </summary>
    public unsafe class CProxyToSearchMusicNativeBusinessLogic
    {
        #region Private members

        private CSearchMusicNativeBusinessLogic nativeBusinessLogic;

        #endregion

        /// <summary>
        /// Starts the native business logic with the given settings file (null: the one beside the program).
        /// </summary>
        public CProxyToSearchMusicNativeBusinessLogic(string settingsFilePath)
        {
            this.nativeBusinessLogic = new CSearchMusicNativeBusinessLogic(settingsFilePath);
        }

        /// <summary>
        /// Starts the engine's search for the tracks (artists[i], titles[i]). The callback gets each batch
        /// on the engine's thread: the found tracks, which belong to it, and the music collection's hits,
        /// valid while it runs.
        /// </summary>
        public void SearchTracks(string[] artists, string[] titles, CSMSearchEngine.FoundCallback callback)
        {
            this.nativeBusinessLogic.SearchTracks(artists, titles, callback);
        }

        /// <summary>
        /// Stops the engine's running searches.
        /// </summary>
        public void StopSearch()
        {
            this.nativeBusinessLogic.StopSearch();
        }

        public void RetrieveExtraInfoAndPreview(CSMTrackItem* item)
        {
            this.nativeBusinessLogic.RetrieveExtraInfoAndPreview(item);
        }

        public string GetMusicBrainzWebServiceUrl()
        {
            return this.nativeBusinessLogic.GetMusicBrainzWebServiceUrl();
        }

        public string GetHTTPProxy()
        {
            return this.nativeBusinessLogic.GetHTTPProxy();
        }

        public string GetRTDBFilePath()
        {
            return this.nativeBusinessLogic.GetRTDBFilePath();
        }

        public int GetMaxResultsPerPlugin()
        {
            return this.nativeBusinessLogic.GetMaxResultsPerPlugin();
        }

        public CSMTrackBuyer* GetTrackBuyer()
        {
            return this.nativeBusinessLogic.GetTrackBuyer();
        }

        public bool IsShowSearchResultsExactMatching()
        {
            return this.nativeBusinessLogic.IsShowSearchResultsExactMatching();
        }

        public void ShowSearchResultsExactMatching(bool exact)
        {
            this.nativeBusinessLogic.ShowSearchResultsExactMatching(exact);
        }

        public bool IsTracksFromMusicCollectionAllowed()
        {
            return this.nativeBusinessLogic.IsTracksFromMusicCollectionAllowed();
        }

        public void AllowTracksFromMusicCollection(bool allow)
        {
            this.nativeBusinessLogic.AllowTracksFromMusicCollection(allow);
        }

        public int GetMinBitrateFilter()
        {
            return this.nativeBusinessLogic.GetMinBitrateFilter();
        }

        public void SetMinBitrateFilter(ushort bitrate)
        {
            this.nativeBusinessLogic.SetMinBitrateFilter(bitrate);
        }

        public int GetMediaTypeFilter()
        {
            return this.nativeBusinessLogic.GetMediaTypeFilter();
        }

        public void SetMediaTypeFilter(ushort media)
        {
            this.nativeBusinessLogic.SetMediaTypeFilter(media);
        }

        public bool IsAmazonPurchaseOff()
        {
            return this.nativeBusinessLogic.IsAmazonPurchaseOff();
        }

        /// <summary>
        /// Pauses the mobile recording while a search runs.
        /// </summary>
        public void PauseVrMobile()
        {
            this.nativeBusinessLogic.PauseVrMobile();
        }
    }
}
