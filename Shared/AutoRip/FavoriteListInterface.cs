namespace AutoRip
{
    /// <summary>
    /// A named list of favourite stations.
    /// </summary>
    public interface FavoriteListInterface
    {
        string Name { get; }

        int FavoritesCount { get; set; }

        bool IsSelectable { get; set; }
    }
}
