using System.Collections.Generic;

namespace ManagedInterfaces
{
    /// <summary>
    /// A service that names the artists similar to an artist.
    /// </summary>
    public interface SimilarArtistsRetrieverInterface
    {
        List<SimilarArtistInterface> Retrieve(string artist);
    }
}
