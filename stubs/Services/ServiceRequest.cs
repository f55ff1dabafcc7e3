// Part of the web service stand-in (see WebServiceStandIn.cs): what a handler gets of a request.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;

namespace Services
{
    /// <summary>
    /// A request as the stand-in's handlers read it: method, original URL, query and body text.
    /// </summary>
    public sealed class ServiceRequest
    {
        public ServiceRequest(HttpListenerRequest request)
        {
            Method = request.HttpMethod;
            Url = request.Url;
            Query = request.QueryString;
            using (StreamReader reader = new StreamReader(request.InputStream))
            {
                Body = reader.ReadToEnd();
            }
        }

        public string Method { get; private set; }

        public Uri Url { get; private set; }

        public NameValueCollection Query { get; private set; }

        public string Body { get; private set; }
    }
}
