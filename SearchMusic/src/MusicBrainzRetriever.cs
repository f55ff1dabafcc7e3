/*
 * Runs one metadata-service query at a time on a BackgroundWorker. Start cancels the previous run,
 * stores the searched item and starts a new worker, whose DoWork calls the subclass's
 * DoSpecificWork. Completion is passed on through runWorkerCompletedEventHandler, and subclasses
 * read the item through SearchedItem.
 */
#define TRACE
using System;
using System.Collections.Generic;
#pragma warning disable 0436
#pragma warning disable 0105

namespace SearchMusic
{
    public abstract partial class MusicBrainzRetriever : IDisposable
    {
        private MusicBrainzProperties musicBrainzProperties;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private string searchedItem;

        public MusicBrainzRetriever(MusicBrainzProperties musicBrainzProps)
        {
            musicBrainzProperties = musicBrainzProps;
            backgroundWorker = null;
            searchedItem = string.Empty;
            if (musicBrainzProperties == null)
            {
                throw new ArgumentNullException("musicBrainzProps", "The argument must be NOT null!");
            }
        }

        /// <summary>
        /// Called on the worker thread with a client that is initialised before and released after
        /// it. Its return value becomes the completion's Result unless cancellation was requested
        /// meanwhile.
        /// </summary>
        protected abstract unsafe object DoSpecificWork(global::CMusicBrainz* musicBrainz);

        private void RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The handler is copied first, so an unsubscribe between the null check and the call
            // cannot leave a null delegate to invoke.
            System.ComponentModel.RunWorkerCompletedEventHandler handler = runWorkerCompletedEventHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void ReleaseManagedResources()
        {
        }

        public void Start(string musicBrainzItem)
        {
            // Cancel only requests a stop; the old worker still completes and raises the event.
            // Cancel runs before the argument check, so an empty item also stops the previous run.
            Cancel();
            if (string.IsNullOrEmpty(musicBrainzItem))
            {
                throw new ArgumentException("The argument must be a valid\"String\"!", "musicBrainzItem");
            }
            searchedItem = musicBrainzItem;
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(DoWork);
            backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(RunWorkerCompleted);
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.RunWorkerAsync();
        }

        public void Cancel()
        {
            if (backgroundWorker != null && backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }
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

        protected string SearchedItem { get { return searchedItem; } }

        public event System.ComponentModel.RunWorkerCompletedEventHandler runWorkerCompletedEventHandler;
    }
}
