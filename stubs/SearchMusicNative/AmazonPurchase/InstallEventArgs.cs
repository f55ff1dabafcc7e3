// Stand-in (stubs/SearchMusicNative): the store plugin's install progress.
using System;

namespace AmazonPurchase
{
    /// <summary>
    /// The outcome of an install the store plugin ran.
    /// </summary>
    public class InstallEventArgs : EventArgs
    {
        public enum installOperation
        {
            IOP_AMD
        }

        public enum installStatus
        {
            IST_OK,
            IST_Failed
        }

        public InstallEventArgs(installOperation type, installStatus status)
        {
            this.Type = type;
            this.Status = status;
        }

        public installOperation Type { get; private set; }

        public installStatus Status { get; private set; }
    }
}
