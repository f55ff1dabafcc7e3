/*
 * Orders the mixed rows of a result list (track rows, search results and show-all items) so that
 * each track's rows stay together. Compare first groups rows by track through the subclass's
 * CompareTracks. Within one track it puts the track row first, then its results, then the show-all
 * item. Two results are then ordered by kind and quality in CompareSearchResults. Any other pair
 * that reaches that last step is traced and rejected with an ArgumentException.
 */
#define TRACE
using System;
using System.Collections.Generic;
#pragma warning disable 0436
#pragma warning disable 0105

namespace SearchMusic
{
    public abstract class SearchResultSortBase : System.Collections.IComparer
    {
        public virtual int Compare(object a, object b)
        {
            // An object compared with itself returns here. Without this check, a track compared
            // with itself would reach the result step and throw.
            if (a == b)
            {
                return 0;
            }
            ITrack trackOfA = GetTrackOf(a);
            ITrack trackOfB = GetTrackOf(b);
            int trackComparison = CompareTracks(trackOfA, trackOfB);
            if (trackComparison != 0)
            {
                return trackComparison;
            }
            // Within one track the rank is 0 for the track row, 1 for a result and 2 for a
            // show-all item, so the header leads and the show-all item closes the group.
            int typeComparison = GetTypeRank(a).CompareTo(GetTypeRank(b));
            if (typeComparison != 0)
            {
                return typeComparison;
            }
            ISearchResult resultA = GetAsSearchResult(a);
            ISearchResult resultB = GetAsSearchResult(b);
            // Reached when two track rows or two show-all items are counted as the same track by
            // CompareTracks. Before the throw, the characters of both artists are written to the
            // trace.
            if (resultA == null || resultB == null)
            {
                string message = "ERROR: unexpected comparison in " + GetType() + "::GetAsSearchResult():\n"
                    + a.GetType() + " Artist=" + trackOfA.Artist + " Title=" + trackOfA.Title + " SeqNr=" + trackOfA.SequenceNumber + "\n"
                    + b.GetType() + " Artist=" + trackOfB.Artist + " Title=" + trackOfB.Title + " SeqNr=" + trackOfB.SequenceNumber + "\n";
                System.Diagnostics.Trace.WriteLine(message);
                System.Diagnostics.Trace.WriteLine("trackOfA->Artist:");
                global::Module1.TraceStringCharacters(trackOfA.Artist);
                System.Diagnostics.Trace.WriteLine("trackOfB->Artist:");
                global::Module1.TraceStringCharacters(trackOfB.Artist);
                throw new ArgumentException(message);
            }
            return CompareSearchResults(resultA, resultB);
        }

        protected abstract int CompareTracks(ITrack a, ITrack b);

        protected virtual int CompareSearchResults(ISearchResult a, ISearchResult b)
        {
            // Negating the bool comparison puts true first: collection results come first, then
            // store results, then videos ahead of audio.
            int result = -a.IsMusicCollectionSearchResult.CompareTo(b.IsMusicCollectionSearchResult);
            if (result != 0)
            {
                return result;
            }
            result = -a.IsAmazonSearchResult.CompareTo(b.IsAmazonSearchResult);
            if (result != 0)
            {
                return result;
            }
            result = -a.IsVideo.CompareTo(b.IsVideo);
            if (result != 0)
            {
                return result;
            }
            // Videos rank by rating and audio by bitrate, highest first. For bitrates 320 and 128,
            // -(320.CompareTo(128)) is -1, so 320 comes first.
            if (a.IsVideo)
            {
                result = -a.Rating.CompareTo(b.Rating);
            }
            else
            {
                result = -a.Bitrate.CompareTo(b.Bitrate);
            }
            return result;
        }

        /// <summary>
        /// Returns the track itself, a result's Track, or a show-all item's m_track; any other type
        /// throws, and GetTypeRank does the same.
        /// </summary>
        private ITrack GetTrackOf(object o)
        {
            ITrack track = o as ITrack;
            if (track != null)
            {
                return track;
            }
            ISearchResult searchResult = o as ISearchResult;
            if (searchResult != null)
            {
                return searchResult.Track;
            }
            ShowAllResultsOfTrackItem showAllItem = o as ShowAllResultsOfTrackItem;
            if (showAllItem != null)
            {
                return showAllItem.m_track;
            }
            throw new Exception("internal error in GetTrackOf");
        }

        private int GetTypeRank(object o)
        {
            if (o is ITrack)
            {
                return 0;
            }
            if (o is ISearchResult)
            {
                return 1;
            }
            if (o is ShowAllResultsOfTrackItem)
            {
                return 2;
            }
            throw new Exception("internal error in GetTypeOrder");
        }

        private ISearchResult GetAsSearchResult(object o)
        {
            return o as ISearchResult;
        }
    }
}
