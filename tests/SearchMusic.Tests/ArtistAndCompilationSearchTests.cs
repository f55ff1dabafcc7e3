/*
 * Tests SearchMusicDataModel's artist and compilation searches end to end through the shared
 * fixture. Each test starts a model, polls until the artist view holds the expected albums with
 * covers and tracks, then checks names, years, cover images and numbered track lists. Further
 * tests cover empty queries, a search replaced before it finishes, the no-results flag, and a
 * service that no longer answers. The tests share one fixture through the "search music"
 * collection, and the assembly disables parallel runs, so they run one at a time.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Services;
using Xunit;

namespace SearchMusic.Tests
{
    /// <summary>
    /// The artist and compilation searches, from the model's entry points to the albums, covers and tracks of
    /// ArtistSearchView, with the metadata service, the release groups (IxroVex) and the covers served by the stand-in.
    /// </summary>
    [Collection("search music")]
    public class ArtistAndCompilationSearchTests
    {
        /// <summary>
        /// xUnit supplies the collection's single fixture instance to every test in the collection.
        /// </summary>
        private readonly SearchMusicFixture fixture;

        public ArtistAndCompilationSearchTests(SearchMusicFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>The albums shown, without the generic "all" album.</summary>
        private static List<SearchResultsAlbum> Albums(SearchMusicDataModel model)
        {
            // Index 0 of Albums is the generic "all" album. Skip(1) leaves only the found albums.
            return model.ArtistSearchView.Albums.Skip(1).Cast<SearchResultsAlbum>().ToList();
        }

        /// <summary>The albums, once there are <paramref name="count"/> of them, each with its cover fetched and its tracks.</summary>
        private static List<SearchResultsAlbum> Complete(SearchMusicDataModel model, int count)
        {
            // An album is complete once its cover is no longer "loading..." and it has tracks. An
            // album without a cover ends with an empty string, which also counts as done.
            Assert.True(SearchMusicFixture.WaitFor(() => Albums(model).Count == count
                && Albums(model).TrueForAll(a => a.Cover != "loading..." && a.Tracks.Count > 0)));
            return Albums(model);
        }

        private static string[] Tracks(SearchResultsAlbum album)
        {
            // Each list starts with the album title, followed by entries numbered 01, 02 and so
            // on.
            return album.Tracks.Cast<SearchResultsTrack>().Select(t => t.TitlePrefixedWithSequenceNumber).ToArray();
        }

        /// <summary>The image that the stand-in serves for the cover URL.</summary>
        private byte[] CoverBytes(string url)
        {
            // Fetches through the fixture's proxy, so the bytes come from the same server the
            // model downloaded its copy from. .Result blocks until the download finishes.
            using (HttpClient client = new HttpClient(new HttpClientHandler { Proxy = fixture.Services.Proxy }))
            {
                return client.GetByteArrayAsync(url).Result;
            }
        }

        [Fact]
        public void ArtistSearchShowsTheAlbumsWithCoversAndNumberedTracks()
        {
            using (SearchMusicDataModel model = fixture.NewModel())
            {
                // Found through the other spelling "The Paper Lanterns".
                model.SearchForArtist("Paper Lanterns, The");
                // IsSearching turns true as soon as the call returns, before any results arrive.
                Assert.True(model.IsSearching);
                List<SearchResultsAlbum> albums = Complete(model, 3);

                Assert.Equal(new[] { "Lights Over Water", "Second Flame", "Live Sessions" }, albums.Select(a => a.Album));
                // An album with no year shows 0.
                Assert.Equal(new short[] { 2004, 2008, 0 }, albums.Select(a => a.Year));
                // Both cover URLs end in "front.jpg"; each album keeps its own picture.
                Assert.Equal(CoverBytes("http://covers.example/lights-over-water/front.jpg"), File.ReadAllBytes(albums[0].Cover));
                Assert.Equal(CoverBytes("http://covers.example/second-flame/front.jpg"), File.ReadAllBytes(albums[1].Cover));
                // The album with no cover gets an empty string instead of a file path.
                Assert.Equal(string.Empty, albums[2].Cover);
                Assert.Equal(new[] { "Lights Over Water", "01 Harbour Lights", "02 Paper Boats", "03 Low Tide" }, Tracks(albums[0]));
                Assert.Equal(new[] { "Live Sessions", "01 Paper Boats (Live)" }, Tracks(albums[2]));
                Assert.False(model.DoesSearchForArtistProvideNoResultsProperty);
            }
        }

        [Fact]
        public void CompilationSearchShowsTheCompilationsWithCoversAndTracksOfTheirArtists()
        {
            using (SearchMusicDataModel model = fixture.NewModel())
            {
                model.SearchForCompilation("lights");
                List<SearchResultsAlbum> albums = Complete(model, 2);

                // A compilation search leaves the generic album without an artist.
                Assert.Null(((ArtistSearchViewModel)model.ArtistSearchView).GenericAlbumAll.Artist);
                Assert.Equal(new[] { "Various Artists - Summer Lights Collection", "Various Artists - Lights & Echoes" }, albums.Select(a => a.ToString()));
                Assert.Equal(new short[] { 2010, 2012 }, albums.Select(a => a.Year));
                Assert.True(File.Exists(albums[0].Cover));
                // A track by another artist is listed as "artist - title" after its number.
                Assert.Equal(new[] { "Summer Lights Collection", "01 Harbour Lights", "02 Aurora", "03 Velvet Static - Neon Rain" }, Tracks(albums[0]));
                SearchResultsTrack third = (SearchResultsTrack)albums[0].Tracks[3];
                Assert.Equal("Velvet Static", third.Artist);
                // The model normalizes the album tracks' titles as they arrive.
                Assert.Equal("Neon Rain", third.NormalizedTitle);
            }
        }

        [Fact]
        public void EmptyNameClearsTheLastSearchAndStartsNone()
        {
            using (SearchMusicDataModel model = fixture.NewModel())
            {
                model.SearchForArtist("Nova Harbour");
                Assert.Equal("Northern Lights", Complete(model, 1)[0].Album);

                // An empty name clears the albums and stops searching at once.
                model.SearchForArtist(string.Empty);
                Assert.Empty(model.ArtistSearchView.Albums);
                Assert.False(model.IsSearching);
                model.SearchForCompilation(null);
                // The wait gives any wrongly started search time to show results before the check.
                Thread.Sleep(500);
                Assert.Empty(model.ArtistSearchView.Albums);
                Assert.False(model.IsSearching || model.DoesSearchForArtistProvideNoResultsProperty);
            }
        }

        [Fact]
        public void UnknownArtistOrArtistWithoutAlbumsGivesTheNoResultsFlag()
        {
            // Both an unknown artist and a known artist with no albums should raise the flag.
            foreach (string artist in new[] { "Nobody Known", "Velvet Static" })
            {
                using (SearchMusicDataModel model = fixture.NewModel())
                {
                    model.SearchForArtist(artist);
                    Assert.True(SearchMusicFixture.WaitFor(() => model.DoesSearchForArtistProvideNoResultsProperty), artist);
                    Assert.Empty(model.ArtistSearchView.Albums);
                }
            }
        }

        [Fact]
        public void ReplacedSearchShowsOnlyTheResultsOfTheNewOne()
        {
            using (SearchMusicDataModel model = fixture.NewModel())
            {
                // Each search is replaced before it can finish. The waits and sleeps let stale
                // results arrive, if they would be shown at all.
                model.SearchForArtist("The Paper Lanterns");
                model.SearchForArtist("Nova Harbour");
                Assert.Equal("Northern Lights", Complete(model, 1)[0].Album);

                model.SearchForArtist("The Paper Lanterns");
                model.SearchForCompilation("lights");
                model.SearchForCompilation("summer");
                Complete(model, 1);
                Thread.Sleep(500);
                Assert.Equal(new[] { "Summer Lights Collection" }, Albums(model).Select(a => a.Album));
                Assert.Null(((ArtistSearchViewModel)model.ArtistSearchView).GenericAlbumAll.Artist);
                // The engine's results for the compilation's tracks only: five for "Harbour Lights", one for "Aurora".
                Assert.Equal(6, model.TotalResultCount);
            }
        }

        [Fact]
        public void ServiceDownGivesNoAlbumsAndNoNoResultsFlag()
        {
            // Starting and stopping the service gives a proxy URL where nothing answers.
            WebServiceStandIn down = WebServiceStandIn.Start();
            down.Stop();
            using (SearchMusicDataModel model = fixture.NewModel("HTTPProxy=" + down.ProxyUrl))
            {
                model.SearchForArtist("Nova Harbour");
                // No result can arrive, so a fixed wait stands in for polling.
                Thread.Sleep(1000);
                // A failed lookup is not an artist without results.
                Assert.False(model.DoesSearchForArtistProvideNoResultsProperty);
                Assert.Empty(model.ArtistSearchView.Albums);
                model.SearchForCompilation("lights");
                Thread.Sleep(1000);
                Assert.Empty(model.ArtistSearchView.Albums);
            }
        }
    }
}
