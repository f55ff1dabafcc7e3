using System;
using System.Collections.Generic;
using System.IO;
using BelsaTra.ArtistBrowser;
using ManagedInterfaces;

namespace BelsaTra.DataBase
{
    /// <summary>
    /// Reads the program's track database file (artists, albums, tracks). The file holds one track
    /// a line, "artist TAB album TAB title"; lines starting with '#' are comments. A file that does
    /// not exist yet is an empty database.
    /// </summary>
    public class RtdbDbFacade : IDisposable
    {
        #region members
        private List<string[]> m_tracks = new List<string[]>();
        #endregion

        /// <summary>
        /// Opens the database file at the given path.
        /// </summary>
        public RtdbDbFacade(string path)
        {
            if (!String.IsNullOrEmpty(path) && File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] fields = line.Split('\t');
                    if (!line.StartsWith("#") && fields.Length == 3)
                    {
                        this.m_tracks.Add(fields);
                    }
                }
            }
        }

        /// <summary>
        /// Artists, albums and tracks whose fuzzy name or one of its words starts with the fuzzy
        /// text, at most max of each kind, each kind in the order of its names. An album's details
        /// are its artist, a track's details its album; a track on two albums is listed twice.
        /// </summary>
        public SearchProposalItemInterface[] GetFilterProposals(string fuzzyText, uint max)
        {
            List<SearchProposalItemInterface> result = new List<SearchProposalItemInterface>();
            result.AddRange(Find(ProposalType.Artist, 0, -1, fuzzyText, max));
            result.AddRange(Find(ProposalType.Album, 1, 0, fuzzyText, max));
            result.AddRange(Find(ProposalType.Track, 2, 1, fuzzyText, max));
            return result.ToArray();
        }

        /// <summary>
        /// True when the database holds a track with this artist and title, compared in their
        /// fuzzy forms.
        /// </summary>
        public bool ContainsTrack(string artist, string title)
        {
            string fuzzyArtist = new FuzzyStringComparer(artist).FuzzyText;
            string fuzzyTitle = new FuzzyStringComparer(title).FuzzyText;
            return this.m_tracks.Exists(t => new FuzzyStringComparer(t[0]).FuzzyText == fuzzyArtist
                                          && new FuzzyStringComparer(t[2]).FuzzyText == fuzzyTitle);
        }

        /// <summary>
        /// Closes the database file.
        /// </summary>
        public void Dispose()
        {
            this.m_tracks = new List<string[]>();
        }

        /// <summary>
        /// The distinct (name, details) pairs of one column whose names match, sorted, at most max.
        /// </summary>
        private List<Proposal> Find(ProposalType type, int nameColumn, int detailsColumn, string fuzzyText, uint max)
        {
            List<Proposal> found = new List<Proposal>();
            foreach (string[] track in this.m_tracks)
            {
                string fuzzyName = new FuzzyStringComparer(track[nameColumn]).FuzzyText;
                Proposal proposal = new Proposal(type, track[nameColumn], detailsColumn < 0 ? String.Empty : track[detailsColumn]);
                if (fuzzyText.Length > 0 && (fuzzyName.StartsWith(fuzzyText, StringComparison.Ordinal) || fuzzyName.Contains(" " + fuzzyText))
                    && !found.Exists(p => p.Name == proposal.Name && p.Details == proposal.Details))
                {
                    found.Add(proposal);
                }
            }
            found.Sort((a, b) => String.Compare(a.Name + "\t" + a.Details, b.Name + "\t" + b.Details, StringComparison.OrdinalIgnoreCase));
            return found.GetRange(0, (int)Math.Min((uint)found.Count, max));
        }
    }
}
