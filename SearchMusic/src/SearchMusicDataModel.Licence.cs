using System;

namespace SearchMusic
{
    /// <summary>
    /// What the licence and the settings allow: wishlist, plugins, store purchase.
    /// </summary>
    public partial class SearchMusicDataModel
    {
        /// <summary>
        /// True when the licence allows the wishlist.
        /// </summary>
        public bool IsWishAvailable
        {
            get
            {
                bool result = global::CSMLicence.IsWishlistAllowed();
                return result;
            }
        }

        /// <summary>
        /// True when the user owns any plugin.
        /// </summary>
        public bool IsAnyUserPlugin
        {
            get
            {
                bool result = global::CSMLicence.IsAnyUserPluginLicensed();
                return result;
            }
        }

        /// <summary>
        /// True when store purchase is switched off in the settings.
        /// </summary>
        public bool IsAmazonPurchaseOff
        {
            get
            {
                bool result = this.searchMusicBusinessLogic.IsAmazonPurchaseOff();
                return result;
            }
        }
    }
}
