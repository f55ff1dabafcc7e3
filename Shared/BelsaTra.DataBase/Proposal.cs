using System;
using ManagedInterfaces;

namespace BelsaTra.DataBase
{
    /// <summary>
    /// A search proposal; equal to any proposal of the same type and name (case ignored), whatever
    /// its class and details, so track proposals of one title merge.
    /// </summary>
    public class Proposal : SearchProposalItemInterface
    {
        public Proposal(ProposalType type, string name, string details)
        {
            this.Type = type;
            this.Name = name;
            this.Details = details;
        }

        public ProposalType Type { get; private set; }

        public string Name { get; private set; }

        public string Details { get; private set; }

        public override bool Equals(object obj)
        {
            SearchProposalItemInterface other = obj as SearchProposalItemInterface;
            return other != null && other.Type == this.Type && String.Equals(other.Name, this.Name, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return (this.Name ?? String.Empty).ToUpperInvariant().GetHashCode() ^ (int)this.Type;
        }
    }
}
