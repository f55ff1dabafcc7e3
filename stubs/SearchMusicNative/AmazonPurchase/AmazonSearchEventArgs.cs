// Stand-in (stubs/SearchMusicNative): the offers one store search found.
using System;
using System.Collections.Generic;

namespace AmazonPurchase
{
    /// <summary>
    /// The offers of one store search.
    /// </summary>
    public class AmazonSearchEventArgs : EventArgs
    {
        public AmazonSearchEventArgs(IList<AmazonItem> items)
        {
            this.Items = items;
        }

        public IList<AmazonItem> Items { get; private set; }
    }
}
