namespace ManagedInterfaces
{
    /// <summary>
    /// The user's filter on the shown search results.
    /// </summary>
    public interface ISearchResultFilter
    {
        bool ExactMatch { get; set; }

        bool ShowTracksFromMusicCollection { get; set; }

        ushort MinBitrate { get; set; }

        ushort Media { get; set; }
    }
}
