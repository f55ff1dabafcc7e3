using System;
using ManagedInterfaces;

namespace BelsaTra.DataBase
{
    /// <summary>
    /// Reads the program's track database file (artists, albums, tracks).
    /// </summary>
    public class RtdbDbFacade : IDisposable
    {
        #region members
        private string m_path;
        #endregion

        /// <summary>
        /// Opens the database file at the given path.
        /// </summary>
        public RtdbDbFacade(string path)
        {
            this.m_path = path;
        }

        /// <summary>
        /// Artists, albums and tracks whose names start with the fuzzy text, at most max of them.
        /// </summary>
        /// <remarks>Minimal until the proposals work reads the file: finds nothing.</remarks>
        public SearchProposalItemInterface[] GetFilterProposals(string fuzzyText, uint max)
        {
            return new SearchProposalItemInterface[0];
        }

        /// <summary>
        /// True when the database holds a track with this artist and title.
        /// </summary>
        /// <remarks>Minimal until the proposals work reads the file: finds nothing.</remarks>
        public bool ContainsTrack(string artist, string title)
        {
            return false;
        }

        /// <summary>
        /// Closes the database file.
        /// </summary>
        public void Dispose()
        {
            this.m_path = null;
        }
    }
}
