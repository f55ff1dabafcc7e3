// Sign-in stand-in: the account the host program hands in after its user signed in (ITormeraLoginAccount).
// It holds a user name and password and sends them as HTTP Basic authentication; signing in itself is not rebuilt.
using System;
using System.Text;
using ManagedInterfaces;

namespace Services
{
    /// <summary>
    /// A signed-in cloud account: base URL, user name and the Basic authentication header.
    /// </summary>
    public sealed class CloudLoginAccount : ITormeraLoginAccount
    {
        private readonly string m_password;

        public CloudLoginAccount(string baseUrl, string username, string password)
        {
            BaseUrl = baseUrl;
            Username = username;
            m_password = password;
        }

        public string BaseUrl { get; private set; }

        public string Username { get; private set; }

        public string AuthenticationHeader
        {
            get { return "Authorization: Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Username + ":" + m_password)); }
        }
    }
}
