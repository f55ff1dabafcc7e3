// Stand-in (stubs/SearchMusicNative): one offer of the store, as the store searcher reports it.
namespace AmazonPurchase
{
    /// <summary>
    /// An album or a single track the store offers.
    /// </summary>
    public class AmazonItem
    {
        public AmazonItem(string[] offer)
        {
            this.ASIN = offer[CSMClipCatalogue.ClipUID];
            this.Artist = offer[CSMClipCatalogue.Artist];
            this.Title = offer[CSMClipCatalogue.Title];
            this.IsAlbum = offer[CSMClipCatalogue.Album].Length == 0;
            this.Album = this.IsAlbum ? this.Title : offer[CSMClipCatalogue.Album];
            this.Price = offer[CSMClipCatalogue.Price];
            this.PreviewUrl = offer[CSMClipCatalogue.PreviewUrl];
            this.NumberOfTracks = int.Parse(offer[CSMClipCatalogue.NumberOfTracks], System.Globalization.CultureInfo.InvariantCulture);
            this.DetailUrl = offer[CSMClipCatalogue.DetailUrl];
        }

        public string ASIN { get; private set; }

        public string Artist { get; private set; }

        /// <summary>The album's title for an album, else the track's.</summary>
        public string Title { get; private set; }

        public bool IsAlbum { get; private set; }

        public string Album { get; private set; }

        public string Price { get; private set; }

        public string PreviewUrl { get; private set; }

        public int NumberOfTracks { get; private set; }

        public string DetailUrl { get; private set; }
    }
}
