namespace ManagedInterfaces
{
    /// <summary>
    /// An artist shown in a list, with its wish mark.
    /// </summary>
    public interface ArtistItemInterface
    {
        string Artist { get; }

        bool IsWished { get; set; }
    }
}
