namespace ManagedInterfaces
{
    /// <summary>
    /// One proposal shown while the user types a search.
    /// </summary>
    public interface SearchProposalItemInterface
    {
        ProposalType Type { get; }

        string Name { get; }

        string Details { get; }
    }
}
