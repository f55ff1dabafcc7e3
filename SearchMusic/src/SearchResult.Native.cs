using System;
using System.Windows.Media.Imaging;

namespace SearchMusic
{
    /// <summary>
    /// The half of SearchResult that reads the native track item: construction, extra info, the
    /// preview thumbnail and the release of the native item.
    /// </summary>
    public partial class SearchResult
    {
        /// <summary>
        /// Takes over the native item found by the search engine; it is freed with this result.
        /// </summary>
        public unsafe SearchResult(global::CSMTrackItem* nativeResult)
        {
            this.nativeResult = nativeResult;
            this.title = NativeStrings.Read(nativeResult->m_pszTitle);
            this.nativeArtist = NativeStrings.Read(nativeResult->m_pszArtist);
            this.clipUID = NativeStrings.Read(nativeResult->m_pszClipUID);
            this.pluginName = NativeStrings.Read(nativeResult->m_pszPluginName);
            this.fullTitle = NativeStrings.Read(nativeResult->m_pszFullTitle);
            this.bitrate = nativeResult->m_nBitrate;
            this.rating = nativeResult->m_nRating;
            this.normalizedTitle = this.title;
            this.tormeraItem = new TormeraItems.ManagedTormeraItemState();
        }

        /// <summary>
        /// The finalizer releases only the native result.
        /// </summary>
        ~SearchResult()
        {
            Dispose(false);
        }

        public unsafe string Duration { get { return ReadExtraInfo(this.nativeResult == null ? null : this.nativeResult->m_pszDuration); } }

        public unsafe string UploadDate { get { return ReadExtraInfo(this.nativeResult == null ? null : this.nativeResult->m_pszUploadDate); } }

        public unsafe string NoOfViews { get { return ReadExtraInfo(this.nativeResult == null ? null : this.nativeResult->m_pszNoOfViews); } }

        public unsafe string CommentCount { get { return ReadExtraInfo(this.nativeResult == null ? null : this.nativeResult->m_pszCommentCount); } }

        public unsafe string LikesCount { get { return ReadExtraInfo(this.nativeResult == null ? null : this.nativeResult->m_pszLikesCount); } }

        public unsafe string DislikesCount { get { return ReadExtraInfo(this.nativeResult == null ? null : this.nativeResult->m_pszDislikesCount); } }

        public unsafe string Description { get { return ReadExtraInfo(this.nativeResult == null ? null : this.nativeResult->m_pszDescription); } }

        public unsafe string Categories { get { return ReadExtraInfo(this.nativeResult == null ? null : this.nativeResult->m_pszCategories); } }

        public unsafe string Tags { get { return ReadExtraInfo(this.nativeResult == null ? null : this.nativeResult->m_pszTags); } }

        /// <summary>
        /// Results of the search engine show no store icon.
        /// </summary>
        public string FavIcon { get { return String.Empty; } }

        private static unsafe string ReadExtraInfo(char* text)
        {
            return NativeStrings.Read(text);
        }

        /// <summary>
        /// Frees the native item; safe to call more than once.
        /// </summary>
        private unsafe void ReleaseNativeResult()
        {
            global::CSMTrackItem* item = this.nativeResult;
            this.nativeResult = null;
            if (item != null)
            {
                global::Module1.DeleteTrackItem(item);
            }
        }

        /// <summary>
        /// Builds the thumbnail from the preview the business logic fetched, if there is one.
        /// </summary>
        private unsafe void UpdatePreviewThumbnail()
        {
            string previewPath = this.nativeResult == null ? String.Empty : NativeStrings.Read(this.nativeResult->m_pszPreviewPath);
            if (!String.IsNullOrEmpty(previewPath))
            {
                BitmapImage thumbnail = new BitmapImage();
                thumbnail.BeginInit();
                thumbnail.CacheOption = BitmapCacheOption.OnLoad;
                thumbnail.UriSource = new Uri(previewPath, UriKind.RelativeOrAbsolute);
                thumbnail.EndInit();
                thumbnail.Freeze();
                this.previewThumbnail = thumbnail;
                Notify("PreviewThumbnail");
            }
        }
    }
}
