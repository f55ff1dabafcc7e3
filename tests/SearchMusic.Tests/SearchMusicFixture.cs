using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Services;
using Xunit;

namespace SearchMusic.Tests
{
    /// <summary>
    /// The web service stand-in, started once, with the standard proxy pointed at it; each test makes its
    /// models with <see cref="NewModel"/>.
    /// </summary>
    public sealed class SearchMusicFixture : IDisposable
    {
        private readonly List<string> settingsFiles = new List<string>();

        public SearchMusicFixture()
        {
            Services = WebServiceStandIn.Start();
            WebRequest.DefaultWebProxy = Services.Proxy;
        }

        public WebServiceStandIn Services { get; private set; }

        /// <summary>
        /// A model built by its own constructor on a new settings file beside the tests: the shipped settings,
        /// the metadata service reached through the stand-in, then <paramref name="settings"/> ("key=value", later wins).
        /// </summary>
        public SearchMusicDataModel NewModel(params string[] settings)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "test." + Guid.NewGuid().ToString("N") + ".settings");
            List<string> lines = new List<string>(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "SearchMusic.settings")));
            lines.Add("HTTPProxy=" + Services.ProxyUrl);
            lines.AddRange(settings);
            File.WriteAllLines(path, lines);
            settingsFiles.Add(path);
            return new SearchMusicDataModel(new TormeraInterfaces(new MemoryWishlistBusinessLogic()), path);
        }

        /// <summary>
        /// Waits until the condition holds (true) or the time is up (false). The model's workers change its
        /// collections meanwhile: a read that meets a change counts as "not yet".
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!Holds(condition))
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Thread.Sleep(20);
            }
            return true;
        }

        private static bool Holds(Func<bool> condition)
        {
            try
            {
                return condition();
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            Services.Stop();
            settingsFiles.ForEach(File.Delete);
        }
    }

    [CollectionDefinition("search music")]
    public sealed class SearchMusicCollection : ICollectionFixture<SearchMusicFixture>
    {
    }
}
