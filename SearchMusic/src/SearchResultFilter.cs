using System;
using ManagedInterfaces;

namespace SearchMusic
{
    /// <summary>
    /// The user's filter on the results. Each change raises PropertyChanged with the property's
    /// name, which the result processor uses to save the setting and refilter.
    /// </summary>
    public class SearchResultFilter : BindableObject, ISearchResultFilter
    {
        /// <summary>Media value: audio and video results.</summary>
        public const ushort MEDIA_ALL = 0;
        /// <summary>Media value: audio results only.</summary>
        public const ushort MEDIA_AUDIO = 1;
        /// <summary>Media value: video results only.</summary>
        public const ushort MEDIA_VIDEO = 2;

        #region Private members

        private bool exactMatch;
        private bool showTracksFromMusicCollection;
        private ushort minBitrate;
        private ushort media;

        #endregion

        public SearchResultFilter()
        {
            this.exactMatch = false;
            this.showTracksFromMusicCollection = true;
            this.minBitrate = 0;
            this.media = MEDIA_ALL;
        }

        /// <summary>
        /// Hides results that the engine marked as not belonging to a track of the search.
        /// </summary>
        public bool ExactMatch
        {
            get { return this.exactMatch; }
            set
            {
                if (this.exactMatch != value)
                {
                    this.exactMatch = value;
                    Notify("ExactMatch");
                }
            }
        }

        public bool ShowTracksFromMusicCollection
        {
            get { return this.showTracksFromMusicCollection; }
            set
            {
                if (this.showTracksFromMusicCollection != value)
                {
                    this.showTracksFromMusicCollection = value;
                    Notify("ShowTracksFromMusicCollection");
                }
            }
        }

        /// <summary>
        /// Lowest bitrate shown. Collection and store results carry no bitrate and are not held to it.
        /// </summary>
        public ushort MinBitrate
        {
            get { return this.minBitrate; }
            set
            {
                if (this.minBitrate != value)
                {
                    this.minBitrate = value;
                    Notify("MinBitrate");
                }
            }
        }

        /// <summary>
        /// MEDIA_ALL, MEDIA_AUDIO or MEDIA_VIDEO.
        /// </summary>
        public ushort Media
        {
            get { return this.media; }
            set
            {
                if (this.media != value)
                {
                    this.media = value;
                    Notify("Media");
                }
            }
        }

        /// <summary>
        /// True when the result passes the filter and is shown.
        /// </summary>
        public bool FilterItem(ISearchResult searchResult)
        {
            if (searchResult.IsMusicCollectionSearchResult && !this.showTracksFromMusicCollection)
            {
                return false;
            }
            if (this.exactMatch && searchResult is WrongSearchResult)
            {
                return false;
            }
            if (!searchResult.IsMusicCollectionSearchResult && !searchResult.IsAmazonSearchResult
                && searchResult.Bitrate < this.minBitrate)
            {
                return false;
            }
            if ((this.media == MEDIA_AUDIO && searchResult.IsVideo) || (this.media == MEDIA_VIDEO && !searchResult.IsVideo))
            {
                return false;
            }
            return true;
        }
    }
}
