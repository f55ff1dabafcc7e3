using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Services;
using Xunit;

namespace IxroVex.Tests
{
    public class AnywhereHTTPServerTests
    {
        [Fact]
        public async Task ServesTheFileNamedInTheQueryUntilStopped()
        {
            string song = Path.GetTempFileName();
            byte[] content = new byte[100000];
            new System.Random(1).NextBytes(content);
            File.WriteAllBytes(song, content);
            AnywhereHTTPServer server = new AnywhereHTTPServer(WebServiceStandIn.FreePort().ToString());
            Assert.True(server.Start());
            string url = server.getUrl() + "?filepath=" + System.Uri.EscapeDataString(song);
            using (HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }))
            {
                Assert.Equal(content, await client.GetByteArrayAsync(url));
                server.Stop();
                await Assert.ThrowsAsync<HttpRequestException>(() => client.GetByteArrayAsync(url));
            }
            File.Delete(song);
        }

        [Fact]
        public void APortOfOneCharacterIsNotServed()
        {
            AnywhereHTTPServer server = new AnywhereHTTPServer("8");
            Assert.False(server.Start());
            Assert.Equal("", server.getUrl());
        }
    }
}
