using System;
using System.Net;
using Services;
using Xunit;

namespace IxroVex.Tests
{
    /// <summary>
    /// Starts the web service stand-in once and points the standard proxy at it; the tests that reach
    /// the services share it and run one after another.
    /// </summary>
    public sealed class ServicesFixture : IDisposable
    {
        public ServicesFixture()
        {
            Services = WebServiceStandIn.Start();
            WebRequest.DefaultWebProxy = Services.Proxy;
        }

        public WebServiceStandIn Services { get; private set; }

        public void Dispose()
        {
            Services.Stop();
        }
    }

    [CollectionDefinition("services")]
    public sealed class ServicesCollection : ICollectionFixture<ServicesFixture>
    {
    }
}
