/*
 * Holds the metadata service's address and HTTP proxy, which each retriever's client is
 * initialised with.
 */
#define TRACE
using System;
using System.Collections.Generic;
#pragma warning disable 0436
#pragma warning disable 0105

namespace SearchMusic
{
    public sealed class MusicBrainzProperties
    {
        private string webServiceURL;
        private string httpProxy;

        public MusicBrainzProperties(string webServiceURL, string httpProxy)
        {
            this.webServiceURL = webServiceURL;
            this.httpProxy = httpProxy;
            // Only the URL is required: a null or empty proxy is accepted, while a null or empty
            // URL throws ArgumentException.
            if (string.IsNullOrEmpty(webServiceURL))
            {
                throw new ArgumentException("The argument must be valid \"String\"", "webServiceURL");
            }
        }

        public string WebServiceURL { get { return webServiceURL; } }

        public string HttpProxy { get { return httpProxy; } }
    }
}
