// Stand-in (stubs/Wpf/PresentationCore): WPF's image built from a file, as far as SearchMusic calls it. WPF does not
// run here: it decodes nothing; with OnLoad it reads the file's bytes when initialization ends.
using System.IO;

namespace System.Windows.Media.Imaging
{
    /// <summary>
    /// An image read from a file.
    /// </summary>
    public class BitmapImage : Freezable
    {
        public BitmapCacheOption CacheOption { get; set; }

        public Uri UriSource { get; set; }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Ends initialization; reads the file now when the cache option says OnLoad.
        /// </summary>
        public void EndInit()
        {
            if (this.UriSource == null)
            {
                throw new InvalidOperationException("UriSource is not set.");
            }
            if (this.CacheOption == BitmapCacheOption.OnLoad)
            {
                File.ReadAllBytes(this.UriSource.IsAbsoluteUri ? this.UriSource.LocalPath : this.UriSource.OriginalString);
            }
        }
    }
}
