/*
 * Runs the web-facing jobs against the shared WebServiceStandIn that ServicesFixture starts and
 * sets as WebRequest's default proxy. The jobs are albums of an artist, search proposals, similar
 * artists from two services, and the cloud object store. Tests that need another backend swap
 * DefaultWebProxy and restore it in finally, so later tests in the collection still reach the
 * shared one. The last test shows what each job answers when no service can be reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using IxroVex.Discography;
using IxroVex.SearchProposal;
using IxroVex.SimilarArtists;
using IxroVex.TormeraSync;
using ManagedInterfaces;
using Services;
using Xunit;

namespace IxroVex.Tests
{
    /// <summary>
    /// The shared collection gives these tests one fixture and runs them one after another, which
    /// the proxy swaps rely on.
    /// </summary>
    [Collection("services")]
    public class WebServicesTests
    {
        private const string Lanterns = "a1f0c3e2-0001-4000-8000-000000000001";

        /// <summary>
        /// Starts one album request and blocks until its completion callback fires, failing after
        /// 10 seconds. When silentProxy is given, it also answers as the proxy by hand, so the
        /// cancel lands while the request is still in flight.
        /// </summary>
        private static RunWorkerCompletedEventArgs GetAlbums(string artistId, TcpListener silentProxy = null)
        {
            RunWorkerCompletedEventArgs result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            AlbumsOfArtistRequest request = new AlbumsOfArtistRequest((s, e) => { result = e; done.Set(); });
            request.GetAlbumsAsync(artistId);
            if (silentProxy != null)
            {
                // The request waits on the proxy, which answers only after the cancel.
                request.Cancel();
                using (TcpClient client = silentProxy.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    // Reads the request head up to the blank line that ends it before replying.
                    while (reader.ReadLine().Length > 0)
                    {
                    }
                    // An empty 200 with Connection: close lets the request finish, so its
                    // completion, marked cancelled, can arrive.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    client.GetStream().Write(answer, 0, answer.Length);
                }
            }
            Assert.True(done.WaitOne(10000));
            // Every caller expects no Error, even for a cancelled request or unreachable services;
            // failures show up as empty results instead.
            Assert.Null(result.Error);
            return result;
        }

        private static TormeraCloudComunicator Cloud()
        {
            return new TormeraCloudComunicator(new CloudLoginAccount("http://cloud.example/1.0/", "alice"), TormeraCloudComunicator.eCollection.favourites);
        }

        [Fact]
        public void AlbumsOfAnArtistArriveWithNameIdCoverYearAndAsin()
        {
            List<MusicReleaseGroup> albums = (List<MusicReleaseGroup>)GetAlbums(Lanterns).Result;
            Assert.Equal(new[] { "Lights Over Water", "Second Flame", "Live Sessions" }, albums.ConvertAll(a => a.Name));
            Assert.Equal("b2e1d4f3-0001-4000-8000-000000000101", albums[0].MusicBrainzId);
            Assert.Equal("http://covers.example/lights-over-water/front.jpg", albums[0].UrlToCoverPicture);
            Assert.Equal("B0001LOW01", albums[0].ASIN);
            // The third album comes back with year 0.
            Assert.Equal(new[] { 2004, 2008, 0 }, albums.ConvertAll(a => a.ReleaseYear));
        }

        [Fact]
        public void AlbumRequestCancelledOrWithoutArtistGivesNoAlbums()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint to
            // build the proxy address.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            IWebProxy before = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
            try
            {
                Assert.True(GetAlbums(Lanterns, silent).Cancelled);
            }
            finally
            {
                WebRequest.DefaultWebProxy = before;
                silent.Stop();
            }
            // An empty artist id completes without error and gives an empty list.
            Assert.Empty((List<MusicReleaseGroup>)GetAlbums("").Result);
        }

        [Fact]
        public void RowsWithoutSevenColumnsAreSkipped()
        {
            string data = Path.GetTempFileName();
            File.WriteAllText(data, "{ 'artists': [ { 'id': 'x', 'name': 'X', 'albums': [ { 'id': '1', 'name': 'Tab\\there' }, { 'id': '2', 'name': 'Plain', 'date': '1990-01' } ] } ] }");
            // A second WebServiceStandIn on its own port serves the data file written above;
            // disposing it stops that server.
            using (WebServiceStandIn other = WebServiceStandIn.Start(0, data))
            {
                IWebProxy before = WebRequest.DefaultWebProxy;
                WebRequest.DefaultWebProxy = other.Proxy;
                try
                {
                    List<MusicReleaseGroup> albums = (List<MusicReleaseGroup>)GetAlbums("x").Result;
                    // Of the two albums only Plain, whose name holds no tab, comes back, and its
                    // date 1990-01 gives the year 1990.
                    Assert.Equal("Plain", Assert.Single(albums).Name);
                    Assert.Equal(1990, albums[0].ReleaseYear);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = before;
                }
            }
            File.Delete(data);
        }

        [Fact]
        public void SearchProposalsMatchTheTypedText()
        {
            YouTubeSearchProposal proposal = new YouTubeSearchProposal();
            // Proposals need not start with the typed text: The Paper Lanterns is offered for
            // "pa".
            Assert.Equal(new[] { "Paper Boats", "Paper Boats (Live)", "The Paper Lanterns" }, proposal.GetResults("pa"));
            // The ampersand in the typed text must reach the service intact for Lights & Echoes to
            // match.
            Assert.Equal(new[] { "Lights & Echoes" }, proposal.GetResults("lights & e"));
        }

        [Fact]
        public void SimilarArtistsOfBothServicesSortByFallingSimilarity()
        {
            List<SimilarArtistInterface> similar = new AudioScrobblerSimilarArtists().Retrieve("Nova Harbour");
            similar.AddRange(new TormeraSimilarArtist().Retrieve("Glass Orchard"));
            // Results from both services are merged and then sorted by falling similarity, giving
            // 0.82, 0.64 and 0.47.
            similar.Sort(new SortSimilarArtistsBySimilarity());
            Assert.Equal(new[] { "The Paper Lanterns", "The Paper Lanterns", "Velvet Static" }, similar.ConvertAll(s => s.Name));
            Assert.Equal(new[] { 0.82f, 0.64f, 0.47f }, similar.ConvertAll(s => s.Similarity));
            // An artist name holding & and ? goes out, and Ash, Oak & Pine comes back whole from
            // both services.
            Assert.Equal("Ash, Oak & Pine", Assert.Single(new AudioScrobblerSimilarArtists().Retrieve("Who & Why?")).Name);
            Assert.Equal("Ash, Oak & Pine", Assert.Single(new TormeraSimilarArtist().Retrieve("Who & Why?")).Name);
        }

        [Fact]
        public void CloudStoresObjectsAndReturnsThoseNewerSortedByIndex()
        {
            TormeraCloudComunicator cloud = Cloud();
            TormeraCloudResponse posted = cloud.UpdateWBO(new List<WeaveBasicObject>
            {
                new WeaveBasicObject("a", "first") { sortindex = 1 },
                new WeaveBasicObject("b", "second") { sortindex = 3 }
            });
            // Posting a list reports each stored id in Success; the next call stores a single
            // object on its own.
            Assert.Equal(new[] { "a", "b" }, posted.Success);
            TormeraCloudResponse put = cloud.UpdateWBO(new WeaveBasicObject("c", "third") { sortindex = 2 });
            Assert.Equal(new[] { "c" }, put.Success);
            Assert.True(put.Modified > posted.Modified);

            // Sort indices a=1, b=3 and c=2 come back as b, c, a, so the list is ordered by
            // falling sortindex. A lower bound of 0 returns all three.
            Assert.Equal(new[] { "b", "c", "a" }, cloud.GetWBOList(0).ConvertAll(w => w.id));
            // With posted.Modified as the lower bound, only c, stored later, comes back, stamped
            // with the put's Modified.
            WeaveBasicObject newer = Assert.Single(cloud.GetWBOList(posted.Modified));
            Assert.Equal("third", newer.payload);
            Assert.Equal(put.Modified, newer.modified);
        }

        [Fact]
        public void WhenTheServicesAreDownEachJobGivesItsEmptyAnswer()
        {
            IWebProxy before = WebRequest.DefaultWebProxy;
            // Requests go through a proxy on a port taken from FreePort, so no service answers.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + WebServiceStandIn.FreePort() + "/");
            try
            {
                Assert.Empty((List<MusicReleaseGroup>)GetAlbums(Lanterns).Result);
                Assert.Null(new YouTubeSearchProposal().GetResults("pa"));
                Assert.Empty(new AudioScrobblerSimilarArtists().Retrieve("Nova Harbour"));
                Assert.Empty(new TormeraSimilarArtist().Retrieve("Nova Harbour"));
                // Albums come back as an empty list, proposals as null, similar artists as empty
                // lists, and the cloud response with Modified NaN.
                Assert.True(double.IsNaN(Cloud().UpdateWBO(new WeaveBasicObject("e", "x")).Modified));
            }
            finally
            {
                WebRequest.DefaultWebProxy = before;
            }
        }
    }
}
