using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace SearchMusic
{
    /// <summary>
    /// The background work of a cover retriever.
    /// </summary>
    public partial class CoverRetriever
    {
        /// <summary>
        /// Fetches the cover and sets the local path of the image as the result; no result without
        /// a cover URL.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            if (String.IsNullOrEmpty(m_coverUrl))
            {
                return;
            }
            Uri coverUri = new Uri(m_coverUrl);
            string folder = Path.Combine(Path.GetTempPath(), "SearchMusicCovers");
            Directory.CreateDirectory(folder);
            // Named from the whole URL, escaped, so covers of the same file name in other folders stay apart.
            string coverPath = Path.Combine(folder, Uri.EscapeDataString(coverUri.Authority + coverUri.PathAndQuery));
            // Written beside the cover first, so a reader never sees half a file.
            string partPath = coverPath + "." + Guid.NewGuid().ToString("N");
#pragma warning disable SYSLIB0014
            WebRequest request = WebRequest.Create(coverUri);
#pragma warning restore SYSLIB0014
            using (WebResponse response = request.GetResponse())
            using (Stream image = response.GetResponseStream())
            using (FileStream file = File.Create(partPath))
            {
                image.CopyTo(file);
            }
            File.Move(partPath, coverPath, true);
            e.Result = coverPath;
        }
    }
}
