using System;
using System.Collections.Generic;
using BelsaTra.DataBase;

namespace SearchMusic
{
    /// <summary>
    /// Marks the tracks that are already in the user's track database.
    /// </summary>
    public class HitFinder
    {
        #region Private members

        private string rtdbFilePath;

        #endregion

        public HitFinder(string rtdbFilePath)
        {
            this.rtdbFilePath = rtdbFilePath;
        }

        /// <summary>
        /// Sets IsTrackInDB on each track found in the database by artist and title.
        /// </summary>
        public void Process(List<SearchResultsTrack> tracks)
        {
            if (tracks.Count == 0)
            {
                return;
            }
            using (RtdbDbFacade dbFacade = new RtdbDbFacade(this.rtdbFilePath))
            {
                foreach (SearchResultsTrack track in tracks)
                {
                    track.IsTrackInDB = dbFacade.ContainsTrack(track.Artist, track.Title);
                }
            }
        }
    }
}
