using System.Collections.Generic;
using System.Linq;
using ManagedInterfaces;
using Xunit;

namespace SearchMusic.Tests
{
    [Collection("search music")]
    public class ProposalsTests
    {
        private readonly SearchMusicFixture fixture;

        public ProposalsTests(SearchMusicFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Database artists, the manual artist, albums, track proposals merged across albums, the
        /// video site's suggestions (without the artist again) and the manual track last.
        /// </summary>
        [Fact]
        public void ProposalsForTypedTextEndWithManualOnes()
        {
            using (SearchMusicDataModel model = this.fixture.NewModel())
            {
                model.RetrieveProposals("Paper!", 5);

                List<SearchProposalItemInterface> p = model.SearchProposals.ToList();
                Assert.Equal(new[] { "Artist The Paper Lanterns", "Artist Paper!", "Album Paper Moon Sessions", "Track Paper Boats" },
                             p.Take(4).Select(i => i.Type + " " + i.Name));
                Assert.Equal("Lights Over Water, Paper Moon Sessions", p[3].Details);
                Assert.Contains(p, i => i.Type == ProposalType.Track && i.Name == "Paper Boats (Live)");
                Assert.Single(p, i => i.Name == "The Paper Lanterns");
                Assert.Equal("Track Paper! ", p.Last().Type + " " + p.Last().Name + " " + p.Last().Details);
            }
        }

        /// <summary>
        /// Text that reduces to nothing gives no proposals at all; a typed artist known to the
        /// database (case ignored) gets no manual artist proposal.
        /// </summary>
        [Fact]
        public void EmptyFuzzyTextAndKnownArtist()
        {
            using (SearchMusicDataModel model = this.fixture.NewModel())
            {
                model.RetrieveProposals("nova HARBOUR", 5);
                Assert.Equal(new[] { "Nova Harbour", "nova HARBOUR" },
                             model.SearchProposals.Where(i => i.Type == ProposalType.Artist || i == model.SearchProposals.Last()).Select(i => i.Name));

                model.RetrieveProposals(" ?! ", 5);
                Assert.Empty(model.SearchProposals);
            }
        }
    }
}
