using BelsaTra.DataBase;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// Proposes searching for a track; the details name where it appears (e.g. its albums).
    /// </summary>
    public class TrackProposal : Proposal
    {
        public TrackProposal(string name, string details) : base(ProposalType.Track, name, details)
        {
        }
    }
}
