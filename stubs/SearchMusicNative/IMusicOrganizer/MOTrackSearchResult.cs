// Stand-in (stubs/SearchMusicNative): a track the music organizer found in the user's collection.
// Unmanaged, safe on 64 bits.
namespace IMusicOrganizer
{
    /// <summary>
    /// A track found in the user's music collection.
    /// </summary>
    public struct MOTrackSearchResult
    {
        public MOString artist;
        public MOString title;
        public MOString path;
    }
}
