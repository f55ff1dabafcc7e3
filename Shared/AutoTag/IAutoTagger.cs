namespace AutoTag
{
    /// <summary>
    /// The program's tagger; fetches album covers.
    /// </summary>
    public interface IAutoTagger
    {
        /// <summary>
        /// Fetches the cover of the album with the given store id and hands its local path to the callback.
        /// </summary>
        void GetCoverAsynchronously(string amazonId, CoverResultDelegate callback);
    }
}
