namespace TormeraItems.TagWriter
{
    /// <summary>
    /// The tags written into a recorded track: artist, album, title and position on the album.
    /// </summary>
    public class TrackTags
    {
        public TrackTags(string artist, string album, string title, ushort trackNumber)
        {
            this.Artist = artist;
            this.Album = album;
            this.Title = title;
            this.TrackNumber = trackNumber;
        }

        public string Artist { get; private set; }

        public string Album { get; private set; }

        public string Title { get; private set; }

        public ushort TrackNumber { get; private set; }
    }
}
