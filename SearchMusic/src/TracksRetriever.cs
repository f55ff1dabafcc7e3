/*
 * Builds the tracks retriever on MusicBrainzRetriever; its Dispose frees managed resources only
 * when disposing, and passes on to the base Dispose in either case.
 */
#define TRACE
using System;
using System.Collections.Generic;
#pragma warning disable 0436
#pragma warning disable 0105

namespace SearchMusic
{
    public sealed partial class TracksRetriever : MusicBrainzRetriever
    {
        public TracksRetriever(MusicBrainzProperties musicBrainzProps) : base(musicBrainzProps)
        {
        }

        private void ReleaseManagedResources()
        {
        }

        protected sealed override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    // The finally runs the base Dispose even when ReleaseManagedResources throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
