// Stand-in for the host's sign-in service, which cannot be had here. It signs nobody in: login is refused and the
// state stays logged out unless a test or the example sets it with its own call.
using ManagedInterfaces;

namespace MainModuleHost
{
    /// <summary>
    /// The sign-in service the host hands to the main window.
    /// </summary>
    public class LoginService : ITormeraLogin
    {
        #region members
        private readonly LoginDataModel m_dataModel = new LoginDataModel();
        #endregion

        /// <summary>
        /// How many times the sign-up dialog was asked for.
        /// </summary>
        public int SignUpDialogRequests { get; private set; }

        /// <summary>
        /// The sign-in state; the service never changes it itself.
        /// </summary>
        public LoginDataModel DataModel
        {
            get { return m_dataModel; }
        }

        public ITormeraLoginDataModel getDataModel()
        {
            return m_dataModel;
        }

        /// <summary>
        /// The dialog is the host's; the request is counted.
        /// </summary>
        public void openSignUpDialog()
        {
            this.SignUpDialogRequests++;
        }

        /// <summary>
        /// No sign-in server is reachable, so every login is refused.
        /// </summary>
        public bool login(string userName, string password)
        {
            return false;
        }
    }
}
