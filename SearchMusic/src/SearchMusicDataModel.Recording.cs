using System;
using System.Collections.Generic;
using ManagedInterfaces;
using TormeraItems.TagWriter;

namespace SearchMusic
{
    /// <summary>
    /// Recording of search results by the recording engine.
    /// </summary>
    public partial class SearchMusicDataModel
    {
        /// <summary>
        /// Hands each result to the recording engine, tagged with the album and its track.
        /// </summary>
        /// <param name="vid">
        /// True records video (mp4/m4v); false or null records audio (mp3).
        /// </param>
        private unsafe void Record(IList<ISearchResult> searchResults, IAlbum album, Nullable<bool> vid)
        {
            bool video = vid.HasValue && vid.Value;
            foreach (ISearchResult searchResult in searchResults)
            {
                SearchResult result = (SearchResult)searchResult;
                ITrack track = result.Track;
                bool onAlbumTrack = album != null && track != null && track.SequenceNumber > 0;
                TrackTags tags = new TrackTags(
                    (album != null && !String.IsNullOrEmpty(album.Artist)) ? album.Artist : result.Artist,
                    album != null ? album.Album : String.Empty,
                    onAlbumTrack ? track.Title : result.Title,
                    onAlbumTrack ? track.SequenceNumber : (ushort)0);
                global::CSMRecorder.Record(result.NativeResult, result.TormeraItem, tags, video);
            }
        }
    }
}
