// Stand-in (stubs/SearchMusicNative): the store plugin's login outcome.
using System;

namespace AmazonPurchase
{
    /// <summary>
    /// The outcome of a store login.
    /// </summary>
    public class LoginEventArgs : EventArgs
    {
        public enum loginStatus
        {
            LST_OK,
            LST_NoOk,
            LST_ProtocolError
        }

        public LoginEventArgs(loginStatus status, string errMessage)
        {
            this.Status = status;
            this.ErrMessage = errMessage;
        }

        public loginStatus Status { get; private set; }

        public string ErrMessage { get; private set; }
    }
}
