namespace BelsaTra.ArtistBrowser
{
    /// <summary>
    /// The model the artist browser control binds to; the search model hands it on.
    /// </summary>
    public class ArtistViewControlDataModel
    {
    }
}
