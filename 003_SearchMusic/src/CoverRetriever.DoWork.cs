using System;
using System.ComponentModel;

namespace SearchMusic
{
    /// <summary>
    /// The background work of a cover retriever.
    /// </summary>
    public partial class CoverRetriever
    {
        /// <summary>
        /// Fetches the cover and sets the local path of the image as the result.
        /// </summary>
        /// <remarks>Minimal until the artist search is written (issue 4).</remarks>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            throw new NotSupportedException("The cover fetch is not written yet.");
        }
    }
}
