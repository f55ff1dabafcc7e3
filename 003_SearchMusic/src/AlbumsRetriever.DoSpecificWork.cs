using System;

namespace SearchMusic
{
    /// <summary>
    /// The query of the compilation search: the albums of the searched compilation title.
    /// </summary>
    public sealed partial class AlbumsRetriever
    {
        /// <summary>
        /// The albums (SearchResultsAlbum) found for SearchedItem, as IAlbum[]; null when none.
        /// </summary>
        /// <remarks>Minimal until the compilation search is written (issue 4).</remarks>
        protected sealed override unsafe object DoSpecificWork(global::CMusicBrainz* musicBrainz)
        {
            throw new NotSupportedException("The compilation query is not written yet.");
        }
    }
}
