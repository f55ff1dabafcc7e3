// Stand-in (stubs/SearchMusicNative): the store plugin (billing and sign-in; not rebuilt). Nobody is
// logged in, the store's downloader is not installed and cannot be installed, nothing is bought.
// Only a test's own call (TestLogin, TestInstallDownloader: what the user would do in the sign-in and
// install dialogs, used once by the next plugin that asks) changes that.
using System;

namespace AmazonPurchase
{
    /// <summary>
    /// Login, account and downloader of the store.
    /// </summary>
    public class AmazonPlugin
    {
        private static readonly object s_lock = new object();
        private static string s_testAccount;
        private static bool s_testInstall;

        private string login = string.Empty;
        private bool downloaderInstalled;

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
        /// Asks the user to log in; the sign-in is not available, so the login does not happen
        /// unless a test gave the account (TestLogin).
        /// </summary>
        public void Login()
        {
            string account;
            lock (s_lock)
            {
                account = s_testAccount;
                s_testAccount = null;
            }
            if (string.IsNullOrEmpty(account))
            {
                RaiseLogin(new LoginEventArgs(LoginEventArgs.loginStatus.LST_NoOk, string.Empty));
            }
            else
            {
                this.login = account;
                RaiseLogin(new LoginEventArgs(LoginEventArgs.loginStatus.LST_OK, string.Empty));
            }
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
        /// Ends the plugin's work; the stand-in runs none.
        /// </summary>
        public void ShutDown()
        {
        }

        public bool AMD_IsInstalled()
        {
            return this.downloaderInstalled;
        }

        /// <summary>
        /// Installs the store's downloader; not available here, so the install fails unless a test
        /// allowed it (TestInstallDownloader).
        /// </summary>
        public void AMD_Install()
        {
            bool install;
            lock (s_lock)
            {
                install = s_testInstall;
                s_testInstall = false;
            }
            this.downloaderInstalled = this.downloaderInstalled || install;
            RaiseInstall(new InstallEventArgs(InstallEventArgs.installOperation.IOP_AMD,
                install ? InstallEventArgs.installStatus.IST_OK : InstallEventArgs.installStatus.IST_Failed));
        }

        /// <summary>
        /// Test only: the next Login of a plugin signs in this account (null: the script is dropped).
        /// </summary>
        public static void TestLogin(string account)
        {
            lock (s_lock)
            {
                s_testAccount = account;
            }
        }

        /// <summary>
        /// Test only: the next AMD_Install of a plugin succeeds (false: the script is dropped).
        /// </summary>
        public static void TestInstallDownloader(bool install = true)
        {
            lock (s_lock)
            {
                s_testInstall = install;
            }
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
