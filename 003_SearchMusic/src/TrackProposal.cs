using System;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// Proposes searching for a track; the details name where it appears (e.g. its albums).
    /// </summary>
    public class TrackProposal : SearchProposalItemInterface
    {
        #region Private members

        private string name;
        private string details;

        #endregion

        public TrackProposal(string name, string details)
        {
            this.name = name;
            this.details = details;
        }

        public ProposalType Type { get { return ProposalType.Track; } }

        public string Name { get { return this.name; } }

        public string Details { get { return this.details; } }

        /// <summary>
        /// Proposals are the same when they have the same type and name, whatever their class and
        /// details, so track proposals of one title merge.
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
            return String.IsNullOrEmpty(this.details) ? this.name : this.name + " (" + this.details + ")";
        }
    }
}
