using System.Collections.ObjectModel;

namespace ManagedInterfaces
{
    /// <summary>
    /// An album shown by the search, with its tracks.
    /// </summary>
    public interface IAlbum
    {
        string Album { get; }

        string Artist { get; }

        bool IsWished { get; set; }

        ObservableCollection<ITrack> Tracks { get; }
    }
}
