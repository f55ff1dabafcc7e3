using System;
using System.Collections.Generic;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// The query of the compilation search: the albums of the searched compilation title.
    /// </summary>
    public sealed partial class AlbumsRetriever
    {
        /// <summary>
        /// The compilations (SearchResultsAlbum) whose title holds SearchedItem, as IAlbum[]; null when none.
        /// </summary>
        protected sealed override unsafe object DoSpecificWork(global::CMusicBrainz* musicBrainz)
        {
            List<IAlbum> albums = new List<IAlbum>();
            // Columns: release id, title, artist, release date, ASIN, cover URL.
            foreach (string[] release in global::CMusicBrainz.Query(musicBrainz, "release", "title", SearchedItem, "type", "Compilation"))
            {
                if (release.Length >= 6)
                {
                    SearchResultsAlbum album = new SearchResultsAlbum(release[1], release[2]);
                    album.MusicBrainzId = release[0];
                    album.Year = ParseYear(release[3]);
                    album.AmazonId = release[4];
                    album.CoverUrl = release[5];
                    albums.Add(album);
                }
            }
            return albums.Count == 0 ? null : albums.ToArray();
        }

        /// <summary>
        /// The year of a date "yyyy", "yyyy-mm" or "yyyy-mm-dd"; 0 for none.
        /// </summary>
        private static short ParseYear(string date)
        {
            short year;
            return short.TryParse(date.Split('-')[0], out year) ? year : (short)0;
        }
    }
}
