using System.Collections.ObjectModel;

namespace ManagedInterfaces
{
    /// <summary>
    /// The albums of an artist or compilation search, as the GUI binds them.
    /// </summary>
    public interface ArtistSearchViewModelInterface
    {
        ObservableCollection<IAlbum> Albums { get; }
    }
}
