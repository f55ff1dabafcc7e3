namespace ManagedInterfaces
{
    /// <summary>
    /// An artist similar to another one, with how similar it is.
    /// </summary>
    public interface SimilarArtistInterface
    {
        string Name { get; set; }

        float Similarity { get; set; }
    }
}
