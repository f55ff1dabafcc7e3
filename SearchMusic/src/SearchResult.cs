/*
 * Holds one search-engine result: managed copies of the fields of its native track item, exposed
 * to the views and the result processor through ISearchResult. The native item stays with the
 * object until Dispose or the finalizer frees it. Properties that still read the native item
 * (video, slideshow, user rating and extra info) depend on that pointer. NormalizeTitle runs on
 * each result before it reaches the processor. UpdateExtraInfoAndPreview loads the thumbnail once
 * and raises change notifications, so bound views read the extra-info properties again.
 */
#define TRACE
using System;
using System.Collections.Generic;
#pragma warning disable 0436
#pragma warning disable 0105

namespace SearchMusic
{
    public partial class SearchResult : ManagedInterfaces.BindableObject, ISearchResult, IDisposable
    {
        /// <summary>
        /// Native item owned by this result. It is set to null when released, and the extra-info
        /// getters test it for null before reading it.
        /// </summary>
        private unsafe global::CSMTrackItem* nativeResult;
        private string title;
        /// <summary>
        /// Starts as the raw title in the constructor; NormalizeTitle replaces it.
        /// </summary>
        private string normalizedTitle;
        /// <summary>
        /// While this is empty, the Artist getter falls back to nativeArtist, which is read from
        /// the native item.
        /// </summary>
        private string artist;
        private string nativeArtist;
        private string clipUID;
        private string pluginName;
        private string fullTitle;
        private int bitrate;
        private int rating;
        private bool isPlaying;
        private TormeraItems.ManagedTormeraItemState tormeraItem;
        private System.Windows.Media.Imaging.BitmapImage previewThumbnail;
        private bool isExtraInfoLoading;
        private ITrack track;

        /// <summary>
        /// Stores nothing; it only raises change notifications for every extra-info property,
        /// including UserRating, so bindings read the native item again.
        /// </summary>
        private void UpdateExtraInfo()
        {
            base.Notify("Duration");
            base.Notify("UserRating");
            base.Notify("UploadDate");
            base.Notify("NoOfViews");
            base.Notify("CommentCount");
            base.Notify("LikesCount");
            base.Notify("DislikesCount");
            base.Notify("Description");
            base.Notify("Categories");
            base.Notify("Tags");
        }

        private void ReleaseAll()
        {
            ReleaseNativeResult();
        }

        public override string ToString()
        {
            return "SearchResult " + Artist + " - " + Title;
        }

        public void NormalizeTitle(BelsaTra.ArtistBrowser.TrackNameNormalizer normalizer)
        {
            normalizedTitle = normalizer.NormalizeTrackTitle(Artist, Title);
            // A normalizer answer of Unknown, in any case, is dropped unless the raw title itself
            // contains Unknown. So a title "Song" that normalizes to "unknown" keeps "Song".
            if (string.Compare(normalizedTitle, "Unknown", true) == 0 && !Title.Contains("Unknown"))
            {
                normalizedTitle = Title;
            }
        }

        public string Artist
        {
            get { return string.IsNullOrEmpty(artist) ? nativeArtist : artist; }
            // Once artist holds a non-empty value, later assignments are ignored; the first
            // non-empty value wins.
            set
            {
                if (string.IsNullOrEmpty(artist))
                {
                    artist = value;
                }
            }
        }

        public string Title { get { return title; } }

        public string NormalizedTitle { get { return normalizedTitle; } }

        public string Plugin { get { return pluginName; } }

        public unsafe bool IsVideo { get { return global::Module1.IsVideoTrackItem(nativeResult); } }

        public unsafe bool IsSlideshow { get { return global::Module1.IsSlideshowTrackItem(nativeResult); } }

        public string ClipUID { get { return clipUID; } }

        public TormeraItems.ManagedTormeraItemState TormeraItem { get { return tormeraItem; } }

        public bool IsMusicCollectionSearchResult { get { return false; } }

        public bool IsAmazonSearchResult { get { return false; } }

        public string Path { get { return string.Empty; } }

        public int Bitrate { get { return bitrate; } }

        public int Rating { get { return rating; } }

        public bool IsPlaying
        {
            get { return isPlaying; }
            set
            {
                // Notifies only on a real change, so setting the same value again raises no event.
                if (isPlaying != value)
                {
                    isPlaying = value;
                    base.Notify("IsPlaying");
                }
            }
        }

        public string DisplayName { get { return fullTitle; } }

        public bool CanStartPlay { get { return true; } }

        public unsafe global::CSMTrackItem* NativeResult { get { return nativeResult; } }

        public bool IsExtraInfoLoading
        {
            get { return isExtraInfoLoading; }
            // Plain flag with no change notification.
            set { isExtraInfoLoading = value; }
        }

        public System.Windows.Media.Imaging.BitmapImage PreviewThumbnail { get { return previewThumbnail; } }

        public unsafe int UserRating { get { return global::Module1.GetTrackItemUserRating(nativeResult); } }

        public string FullTitle { get { return fullTitle; } }

        public void UpdateExtraInfoAndPreview()
        {
            // The thumbnail is built only while none exists, so repeated calls only refresh the
            // extra info.
            if (previewThumbnail == null)
            {
                UpdatePreviewThumbnail();
            }
            UpdateExtraInfo();
        }

        /// <summary>
        /// Static, so it switches Display for every result at once. With it on, rating 4, bitrate
        /// 128 and title X show as "R4 B128 X".
        /// </summary>
        public static bool showRating = false;

        public virtual string Display
        {
            get
            {
                if (showRating)
                {
                    return "R" + Rating + " B" + Bitrate + " " + Title;
                }
                return Title;
            }
        }

        public virtual ITrack Track
        {
            get { return track; }
            set { track = value; }
        }

        public string Price { get { return string.Empty; } }

        /// <summary>
        /// Both branches end in ReleaseNativeResult; the disposing branch goes there through
        /// ReleaseAll.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseAll();
            }
            else
            {
                ReleaseNativeResult();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            // The native item is already freed at this point, so the finalizer no longer needs to
            // run.
            GC.SuppressFinalize(this);
        }
    }
}
