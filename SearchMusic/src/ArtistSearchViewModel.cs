using System;
using System.Collections.ObjectModel;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// The albums found by an artist or compilation search. The generic "all" album, which stands
    /// for every result of the search, leads the list as soon as the first album arrives.
    /// </summary>
    public class ArtistSearchViewModel : ArtistSearchViewModelInterface
    {
        #region Private members

        private ObservableCollection<IAlbum> albums;
        private SearchResultsAlbum genericAlbumAll;

        #endregion

        public ArtistSearchViewModel()
        {
            this.albums = new ObservableCollection<IAlbum>();
            this.genericAlbumAll = new SearchResultsAlbum(String.Empty, null);
        }

        public ObservableCollection<IAlbum> Albums
        {
            get { return this.albums; }
        }

        /// <summary>
        /// The album standing for all results; its artist is the searched artist (null for a compilation).
        /// </summary>
        public IAlbum GenericAlbumAll
        {
            get { return this.genericAlbumAll; }
        }

        public void AddAlbum(IAlbum album)
        {
            if (this.albums.Count == 0)
            {
                this.albums.Add(this.genericAlbumAll);
            }
            this.albums.Add(album);
        }

        /// <summary>
        /// Empties the list for a new search, with a new generic album.
        /// </summary>
        public void Reset()
        {
            this.albums.Clear();
            this.genericAlbumAll = new SearchResultsAlbum(String.Empty, null);
        }
    }
}
