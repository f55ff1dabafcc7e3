using System;
using System.ComponentModel;

namespace SearchMusic
{
    /// <summary>
    /// The background work of a retriever: a metadata-service client with the retriever's settings,
    /// the specific query, and cooperative cancellation.
    /// </summary>
    public abstract partial class MusicBrainzRetriever
    {
        private unsafe void DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            global::CMusicBrainz musicBrainz = default(global::CMusicBrainz);
            global::CMusicBrainz.Init(&musicBrainz, musicBrainzProperties.WebServiceURL, musicBrainzProperties.HttpProxy);
            try
            {
                object result = DoSpecificWork(&musicBrainz);
                // A run cancelled meanwhile hands no result on.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Result = result;
                }
            }
            finally
            {
                global::CMusicBrainz.Release(&musicBrainz);
            }
        }
    }
}
