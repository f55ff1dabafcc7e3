using System;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// Proposes searching for an artist.
    /// </summary>
    public class ArtistProposal : SearchProposalItemInterface
    {
        #region Private members

        private string name;

        #endregion

        public ArtistProposal(string name)
        {
            this.name = name;
        }

        public ProposalType Type { get { return ProposalType.Artist; } }

        public string Name { get { return this.name; } }

        public string Details { get { return String.Empty; } }

        /// <summary>
        /// Proposals are the same when they have the same type and name, whatever their class.
        /// </summary>
        public override bool Equals(object obj)
        {
            SearchProposalItemInterface other = obj as SearchProposalItemInterface;
            return other != null && other.Type == this.Type && String.Equals(other.Name, this.name, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return (this.name ?? String.Empty).ToUpperInvariant().GetHashCode() ^ (int)this.Type;
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
