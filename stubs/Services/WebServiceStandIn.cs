// Stand-in for the web services the code calls (own code, written from the callers): one HttpListener
// with the prefix http://+:PORT/. Callers point the standard proxy setting (WebRequest.DefaultWebProxy,
// or an HttpClient proxy) at http://127.0.0.1:PORT, so requests to the code's fixed hosts arrive here with
// their original host and path. Each reply is computed from the request and the data file (ServiceData.json).
// Endpoints live in route tables: each part adds its own in another file of this partial class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Services
{
    /// <summary>
    /// The HTTP stand-in for every web service: start it, point the proxy at <see cref="ProxyUrl"/>, stop it.
    /// </summary>
    public sealed partial class WebServiceStandIn : IDisposable
    {
        #region members
        private readonly List<Route> m_routes = new List<Route>();
        private readonly HttpListener m_listener;
        private readonly Thread m_thread;
        private readonly ServiceData m_data;
        private readonly int m_port;
        #endregion

        #region properties
        /// <summary>The port the stand-in listens on.</summary>
        public int Port
        {
            get { return m_port; }
        }

        /// <summary>Address to use as HTTP proxy: http://127.0.0.1:PORT/.</summary>
        public string ProxyUrl
        {
            get { return "http://127.0.0.1:" + m_port + "/"; }
        }

        /// <summary>A proxy that sends every request to the stand-in.</summary>
        public IWebProxy Proxy
        {
            get { return new WebProxy(ProxyUrl); }
        }
        #endregion

        private WebServiceStandIn(int port, ServiceData data)
        {
            m_port = port;
            m_data = data;
            AddIxroVexRoutes();
            AddMoreRoutes();
            m_listener = new HttpListener();
            m_listener.Prefixes.Add("http://+:" + port + "/");
            m_listener.Start();
            m_thread = new Thread(Run);
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        /// <summary>Hook for the routes of another part, written in its own file of this partial class.</summary>
        partial void AddMoreRoutes();

        /// <summary>
        /// Starts the stand-in on <paramref name="port"/> (0: a free port) with the data of <paramref name="dataFile"/>
        /// (null: ServiceData.json beside this assembly).
        /// </summary>
        public static WebServiceStandIn Start(int port = 0, string dataFile = null)
        {
            if (dataFile == null)
            {
                dataFile = Path.Combine(Path.GetDirectoryName(typeof(WebServiceStandIn).Assembly.Location), "ServiceData.json");
            }
            return new WebServiceStandIn(port == 0 ? FreePort() : port, ServiceData.Load(dataFile));
        }

        /// <summary>Stops listening.</summary>
        public void Stop()
        {
            if (m_listener.IsListening)
            {
                m_listener.Stop();
                m_listener.Close();
            }
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Adds an endpoint: <paramref name="pattern"/> is matched against "host/path" of the request (path unescaped).
        /// </summary>
        private void Map(string pattern, Func<ServiceRequest, Match, ServiceReply> handler)
        {
            m_routes.Add(new Route(new Regex(pattern, RegexOptions.IgnoreCase), handler));
        }

        /// <summary>A port on this machine that nothing listens on at the moment.</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Run()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(delegate { Answer(context); });
            }
        }

        private void Answer(HttpListenerContext context)
        {
            ServiceReply reply;
            try
            {
                ServiceRequest request = new ServiceRequest(context.Request);
                string target = request.Url.Host + Uri.UnescapeDataString(request.Url.AbsolutePath);
                reply = ServiceReply.Status(404, "no service for " + target);
                foreach (Route route in m_routes)
                {
                    Match match = route.Pattern.Match(target);
                    if (match.Success)
                    {
                        reply = route.Handler(request, match);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                reply = ServiceReply.Status(500, e.Message);
            }
            try
            {
                context.Response.StatusCode = reply.StatusCode;
                context.Response.ContentType = reply.ContentType;
                context.Response.ContentLength64 = reply.Body.Length;
                context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // the caller went away
            }
        }

        private sealed class Route
        {
            public Route(Regex pattern, Func<ServiceRequest, Match, ServiceReply> handler)
            {
                Pattern = pattern;
                Handler = handler;
            }

            public Regex Pattern { get; private set; }

            public Func<ServiceRequest, Match, ServiceReply> Handler { get; private set; }
        }
    }
}
