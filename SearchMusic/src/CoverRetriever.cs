/*
 * Downloads one album cover on a background worker. Start wires the worker's DoWork to the
 * download and passes the completion to the caller's handler, whose Result is the cover's local
 * path, or null when there is no URL. The URL is fixed at construction, so each cover needs its
 * own retriever.
 */
#define TRACE
using System;
using System.Collections.Generic;
#pragma warning disable 0436
#pragma warning disable 0105

namespace SearchMusic
{
    public partial class CoverRetriever : IDisposable
    {
        protected System.ComponentModel.BackgroundWorker m_workerThread;
        protected string m_coverUrl;
        protected string m_asin;
        protected unsafe global::ITormeraManager* m_pTormeraManager;

        public unsafe CoverRetriever(string coverUrl, string asin, global::ITormeraManager* tormeraManager)
        {
            m_coverUrl = coverUrl;
            m_asin = asin;
            m_pTormeraManager = tormeraManager;
        }

        private void ReleaseManagedResources()
        {
        }

        public void Start(System.ComponentModel.RunWorkerCompletedEventHandler completeHandeler)
        {
            m_workerThread = new System.ComponentModel.BackgroundWorker();
            m_workerThread.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork);
            m_workerThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(RunCompleted);
            // The caller's handler is added after RunCompleted, so it runs second. If the download
            // throws, BackgroundWorker catches the exception and the handler gets it in Error.
            m_workerThread.RunWorkerCompleted += completeHandeler;
            m_workerThread.WorkerSupportsCancellation = false;
            m_workerThread.RunWorkerAsync();
        }

        protected void RunCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseManagedResources();
            }
        }
    }
}
