// Sign-in stand-in: the account the host program hands in after its user signed in (ITormeraLoginAccount).
// It holds the base URL and the user name; its authentication header is built from the user name alone.
// Signing in itself is not rebuilt.
using System;
using System.Text;
using ManagedInterfaces;

namespace Services
{
    /// <summary>
    /// A signed-in cloud account: base URL, user name and an authentication header naming the user.
    /// </summary>
    public sealed class CloudLoginAccount : ITormeraLoginAccount
    {
        public CloudLoginAccount(string baseUrl, string username)
        {
            BaseUrl = baseUrl;
            Username = username;
        }

        public string BaseUrl { get; private set; }

        public string Username { get; private set; }

        /// <summary>A whole header line: Basic authentication of the user name with no password.</summary>
        public string AuthenticationHeader
        {
            get { return "Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Username + ":")); }
        }
    }
}
