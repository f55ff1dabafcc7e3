using System;
using BelsaTra.DataBase;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// Proposes searching for an artist.
    /// </summary>
    public class ArtistProposal : Proposal
    {
        public ArtistProposal(string name) : base(ProposalType.Artist, name, String.Empty)
        {
        }
    }
}
