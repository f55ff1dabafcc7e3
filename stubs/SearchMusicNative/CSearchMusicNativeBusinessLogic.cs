// Stand-in (stubs/SearchMusicNative): the native business logic of the search screen, as far as the
// managed proxy calls it: its settings (kept in CSMSettingsFile), the track buyer and the extra info
// of a found track. The search engine itself joins here with the result intake.
using System;

/// <summary>
/// The search screen's native business logic.
/// </summary>
public unsafe class CSearchMusicNativeBusinessLogic
{
    private CSMTrackBuyer* m_pTrackBuyer;
    private bool m_bVrMobilePaused;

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
    /// True while the mobile recording is paused for a search.
    /// </summary>
    public bool IsVrMobilePaused { get { return this.m_bVrMobilePaused; } }

    /// <summary>
    /// Pauses the mobile recording so the search has the connection.
    /// </summary>
    public void PauseVrMobile()
    {
        this.m_bVrMobilePaused = true;
    }

    /// <summary>
    /// Fills the item's extra info and fetches its preview.
    /// </summary>
    /// <remarks>Minimal until the extra-info work: leaves the item as it is.</remarks>
    public void RetrieveExtraInfoAndPreview(CSMTrackItem* item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("item");
        }
    }
}
