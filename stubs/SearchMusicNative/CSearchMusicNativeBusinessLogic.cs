// Stand-in (stubs/SearchMusicNative): the native business logic of the search screen, as far as the
// managed proxy calls it: its settings (kept in CSMSettingsFile), the track buyer, the search engine
// (CSMSearchEngine, with the music collection in the settings' MusicCollectionFolder) and the extra info
// of a found track (from the engine's clips, see CSMClipCatalogue).
using System;

/// <summary>
/// The search screen's native business logic.
/// </summary>
public unsafe class CSearchMusicNativeBusinessLogic
{
    private CSMTrackBuyer* m_pTrackBuyer;
    private readonly CSMSearchEngine m_searchEngine = new CSMSearchEngine();

    /// <summary>
    /// Opens the settings file (null: the one beside the program) and creates the track buyer.
    /// </summary>
    public CSearchMusicNativeBusinessLogic(string settingsFilePath)
    {
        if (!string.IsNullOrEmpty(settingsFilePath))
        {
            CSMSettingsFile.FilePath = settingsFilePath;
        }
        this.m_pTrackBuyer = CSMTrackBuyer.New();
    }

    public string GetMusicBrainzWebServiceUrl() { return CSMSettingsFile.GetString("MusicBrainzWebServiceUrl", string.Empty); }

    public string GetHTTPProxy() { return CSMSettingsFile.GetString("HTTPProxy", string.Empty); }

    public string GetRTDBFilePath() { return CSMSettingsFile.GetPath("RTDBFilePath"); }

    public int GetMaxResultsPerPlugin() { return CSMSettingsFile.GetInt("MaxResultsPerPlugin", 0); }

    public bool IsShowSearchResultsExactMatching() { return CSMSettingsFile.GetBool("ShowSearchResultsExactMatching", false); }

    public void ShowSearchResultsExactMatching(bool exact) { CSMSettingsFile.Set("ShowSearchResultsExactMatching", exact); }

    public bool IsTracksFromMusicCollectionAllowed() { return CSMSettingsFile.GetBool("TracksFromMusicCollectionAllowed", true); }

    public void AllowTracksFromMusicCollection(bool allow) { CSMSettingsFile.Set("TracksFromMusicCollectionAllowed", allow); }

    public int GetMinBitrateFilter() { return CSMSettingsFile.GetInt("MinBitrateFilter", 0); }

    public void SetMinBitrateFilter(ushort bitrate) { CSMSettingsFile.Set("MinBitrateFilter", bitrate); }

    public int GetMediaTypeFilter() { return CSMSettingsFile.GetInt("MediaTypeFilter", 0); }

    public void SetMediaTypeFilter(ushort media) { CSMSettingsFile.Set("MediaTypeFilter", media); }

    public bool IsAmazonPurchaseOff() { return CSMSettingsFile.GetBool("AmazonPurchaseOff", false); }

    public CSMTrackBuyer* GetTrackBuyer() { return this.m_pTrackBuyer; }

    /// <summary>
    /// Starts the engine's search for the tracks (artists[i], titles[i]); it reports to the callback.
    /// </summary>
    public void SearchTracks(string[] artists, string[] titles, CSMSearchEngine.FoundCallback callback)
    {
        this.m_searchEngine.Search(artists, titles, CSMSettingsFile.GetPath("MusicCollectionFolder"), callback);
    }

    public void StopSearch() { this.m_searchEngine.Stop(); }

    /// <summary>
    /// Pauses the mobile recording so the search has the connection; the stand-in has no mobile recording.
    /// </summary>
    public void PauseVrMobile()
    {
    }

    /// <summary>
    /// Fills the item's extra info from what the search engine knows about its clip (an unknown
    /// clip stays as it is). The stand-in fetches no preview image, so the preview path stays empty.
    /// </summary>
    public void RetrieveExtraInfoAndPreview(CSMTrackItem* item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }
        string[] clip = CSMClipCatalogue.Find(NativeStrings.Read(item->m_pszClipUID));
        if (clip != null)
        {
            NativeStrings.Set(&item->m_pszDuration, clip[CSMClipCatalogue.Duration]);
            NativeStrings.Set(&item->m_pszUploadDate, clip[CSMClipCatalogue.UploadDate]);
            NativeStrings.Set(&item->m_pszNoOfViews, clip[CSMClipCatalogue.Views]);
            NativeStrings.Set(&item->m_pszCommentCount, clip[CSMClipCatalogue.Comments]);
            NativeStrings.Set(&item->m_pszLikesCount, clip[CSMClipCatalogue.Likes]);
            NativeStrings.Set(&item->m_pszDislikesCount, clip[CSMClipCatalogue.Dislikes]);
            NativeStrings.Set(&item->m_pszDescription, clip[CSMClipCatalogue.Description]);
            NativeStrings.Set(&item->m_pszCategories, clip[CSMClipCatalogue.Categories]);
            NativeStrings.Set(&item->m_pszTags, clip[CSMClipCatalogue.Tags]);
            item->m_nUserRating = int.Parse(clip[CSMClipCatalogue.UserRating], System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
