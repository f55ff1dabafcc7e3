/*
 * Checks the local file server end to end. A file inside the served folder comes back byte for
 * byte when named in the filepath query. A path outside the folder, a missing file and a request
 * with no file each get 404. Requests fail once the server is stopped. A second test pins that a
 * one-character port makes Start return false and leaves getUrl empty.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Services;
using Xunit;

namespace IxroVex.Tests
{
    public class AnywhereHTTPServerTests
    {
        [Fact]
        public async Task ServesTheFileNamedInTheQueryFromItsFolderUntilStopped()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string song = Path.Combine(folder, "song.mp3");
            string outside = Path.GetTempFileName();
            byte[] content = new byte[100000];
            // The fixed seed makes the 100000 bytes the same on every run.
            new System.Random(1).NextBytes(content);
            File.WriteAllBytes(song, content);
            AnywhereHTTPServer server = new AnywhereHTTPServer(WebServiceStandIn.FreePort().ToString(), folder);
            Assert.True(server.Start());
            string url = server.getUrl() + "?filepath=" + System.Uri.EscapeDataString(song);
            // UseProxy is off, so the client talks to the local server directly instead of going
            // through any configured proxy.
            using (HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = System.TimeSpan.FromSeconds(10) })
            {
                Assert.Equal(content, await client.GetByteArrayAsync(url));
                // a file outside the folder, a missing file and a request without a file are not found
                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(server.getUrl() + "?filepath=" + System.Uri.EscapeDataString(outside))).StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(server.getUrl() + "?filepath=missing.mp3")).StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(server.getUrl())).StatusCode);
                server.Stop();
                // After Stop nothing answers, so the same URL that just returned the file now
                // throws.
                await Assert.ThrowsAsync<HttpRequestException>(() => client.GetByteArrayAsync(url));
            }
            // The temporary folder and the outside file are removed only when every assertion
            // above has passed.
            Directory.Delete(folder, true);
            File.Delete(outside);
        }

        [Fact]
        public void APortOfOneCharacterIsNotServed()
        {
            AnywhereHTTPServer server = new AnywhereHTTPServer("8", Path.GetTempPath());
            Assert.False(server.Start());
            Assert.Equal("", server.getUrl());
        }
    }
}
