// Stand-in (stubs/SearchMusicNative): the store plugin (billing and sign-in; not rebuilt). Nobody is
// logged in, the store's downloader is not installed and cannot be installed, nothing is bought.
// Only a test's own call (TestLogin, TestInstallDownloader) changes that.
using System;

namespace AmazonPurchase
{
    /// <summary>
    /// Login, account and downloader of the store.
    /// </summary>
    public class AmazonPlugin
    {
        private string login = string.Empty;
        private bool downloaderInstalled;
        private bool shutDown;

        public event EventHandler<LoginEventArgs> OnLoginEvent;

        public event EventHandler<InstallEventArgs> OnInstallProgressEvent;

        /// <summary>
        /// The logged-in account; empty when nobody is logged in.
        /// </summary>
        public string LoginCheck()
        {
            return this.login;
        }

        /// <summary>
        /// Asks the user to log in; the sign-in is not available, so the login does not happen.
        /// </summary>
        public void Login()
        {
            RaiseLogin(new LoginEventArgs(LoginEventArgs.loginStatus.LST_NoOk, string.Empty));
        }

        /// <summary>
        /// Asks the user to create an account; not available, so no account is made.
        /// </summary>
        public void CreateAccount()
        {
            RaiseLogin(new LoginEventArgs(LoginEventArgs.loginStatus.LST_NoOk, string.Empty));
        }

        public void Logout()
        {
            this.login = string.Empty;
        }

        /// <summary>
        /// Ends the plugin's work.
        /// </summary>
        public void ShutDown()
        {
            this.shutDown = true;
        }

        public bool IsShutDown { get { return this.shutDown; } }

        public bool AMD_IsInstalled()
        {
            return this.downloaderInstalled;
        }

        /// <summary>
        /// Installs the store's downloader; not available here, so the install fails.
        /// </summary>
        public void AMD_Install()
        {
            RaiseInstall(new InstallEventArgs(InstallEventArgs.installOperation.IOP_AMD, InstallEventArgs.installStatus.IST_Failed));
        }

        /// <summary>
        /// Test only: the given account logs in.
        /// </summary>
        public void TestLogin(string account)
        {
            this.login = account;
            RaiseLogin(new LoginEventArgs(LoginEventArgs.loginStatus.LST_OK, string.Empty));
        }

        /// <summary>
        /// Test only: the downloader gets installed.
        /// </summary>
        public void TestInstallDownloader()
        {
            this.downloaderInstalled = true;
            RaiseInstall(new InstallEventArgs(InstallEventArgs.installOperation.IOP_AMD, InstallEventArgs.installStatus.IST_OK));
        }

        private void RaiseLogin(LoginEventArgs e)
        {
            EventHandler<LoginEventArgs> handler = OnLoginEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RaiseInstall(InstallEventArgs e)
        {
            EventHandler<InstallEventArgs> handler = OnInstallProgressEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
