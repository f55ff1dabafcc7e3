namespace AutoTag
{
    /// <summary>
    /// Receives the local path of a fetched cover.
    /// </summary>
    public delegate void CoverResultDelegate(string coverPath);
}
