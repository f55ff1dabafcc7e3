namespace ManagedInterfaces
{
    /// <summary>
    /// What a search proposal names.
    /// </summary>
    public enum ProposalType
    {
        Artist,
        Album,
        Track
    }
}
