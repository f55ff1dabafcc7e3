namespace BelsaTra.Utils
{
    /// <summary>
    /// Levels of a log entry.
    /// </summary>
    public enum LogLevels
    {
        LL_ERROR,
        LL_DEBUG
    }
}
