namespace SearchMusic
{
    /// <summary>
    /// What the model searches for; None while no search runs.
    /// </summary>
    public enum SearchMode
    {
        None = 0,
        Artist,
        Compilation
    }
}
