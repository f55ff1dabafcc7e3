using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using ManagedInterfaces;
using Xunit;

namespace SearchMusic.Tests
{
    /// <summary>
    /// Results of a search in the views, recording and wish marks, from the model's entry points: the engine
    /// stand-in finds its clips for the albums' tracks, the music collection is a folder made here.
    /// </summary>
    [Collection("search music")]
    public class ResultsTests : IDisposable
    {
        private readonly SearchMusicFixture fixture;
        private readonly string collection = Path.Combine(Path.GetTempPath(), "SearchMusic.collection." + Guid.NewGuid().ToString("N"));

        public ResultsTests(SearchMusicFixture fixture)
        {
            this.fixture = fixture;
            Directory.CreateDirectory(this.collection);
            File.WriteAllText(Path.Combine(this.collection, "The Paper Lanterns - Harbour Lights.mp3"), string.Empty);
            // No artist in the name: an unknown artist.
            File.WriteAllText(Path.Combine(this.collection, "Low Tide.ogg"), string.Empty);
        }

        public void Dispose()
        {
            Directory.Delete(this.collection, true);
        }

        /// <summary>
        /// The model after a search for the artist has brought every album's tracks and <paramref name="results"/> results.
        /// </summary>
        private SearchMusicDataModel Search(string artist, int results, bool store = false, params string[] settings)
        {
            SearchMusicDataModel model = this.fixture.NewModel(settings.Concat(new[] { "MusicCollectionFolder=" + this.collection }).ToArray());
            model.IsAmazonPurchaseActive = store;
            model.SearchForArtist(artist);
            Assert.True(SearchMusicFixture.WaitFor(() => model.TotalResultCount == results
                && model.ArtistSearchView.Albums.Count > 1 && model.ArtistSearchView.Albums.All(a => a.Tracks.Count > 0 || a.Album.Length == 0)));
            System.Threading.Thread.Sleep(200);
            Assert.Equal(results, model.TotalResultCount);
            return model;
        }

        private static SearchResultsAlbum Album(SearchMusicDataModel model, int index)
        {
            return (SearchResultsAlbum)model.ArtistSearchView.Albums[index];
        }

        /// <summary>
        /// The shown list as the GUI sorts it: "[track]" for a track, its results as "plugin: full title", "show all".
        /// </summary>
        private static List<string> Shown(SearchMusicDataModel model)
        {
            List<object> items = model.TracksAndSearchResults.ToList();
            items.Sort(model.TracksAndSearchResultsComparer.Compare);
            return items.Select(i => i is ITrack ? "[" + i + "]" : i is ISearchResult ? Name((ISearchResult)i) : "show all").ToList();
        }

        private static string Name(ISearchResult result)
        {
            return (result.IsMusicCollectionSearchResult ? "collection" : result.Plugin) + ": "
                + (result.IsAmazonSearchResult || result.IsMusicCollectionSearchResult ? result.Title : result.FullTitle);
        }

        private static List<ISearchResult> ShownResults(SearchMusicDataModel model)
        {
            return model.TracksAndSearchResults.OfType<ISearchResult>().ToList();
        }

        [Fact]
        public void ArtistSearchResultsUnderAlbumTracksThenFlatAndByArtist()
        {
            using (SearchMusicDataModel model = Search("The Paper Lanterns", 10))
            {
                model.SwitchToAlbumView(Album(model, 1));
                Assert.IsType<AlbumViewSort>(model.TracksAndSearchResultsComparer);
                Assert.Equal(new[]
                {
                    "[01 The Paper Lanterns - Harbour Lights]",
                    "collection: Harbour Lights",
                    "VideoSite: The Paper Lanterns - Harbour Lights (Official Video)",
                    "VideoSite: Harbour Lights - Live at the Pier",
                    "AudioArchive: The Paper Lanterns - Harbour Lights.mp3",
                    "AudioArchive: harbour_lights_demo.mp3",
                    "[02 The Paper Lanterns - Paper Boats]",
                    "VideoSite: Paper Boats - The Paper Lanterns [HD]",
                    "[03 The Paper Lanterns - Low Tide]",
                    "collection: Low Tide",
                    "AudioArchive: 03 Low Tide.mp3",
                }, Shown(model));
                // A refilter shows the same again; the track's own results are not counted twice.
                model.RefilterCurrentView();
                Assert.Equal(5, ((SearchResultsTrack)Album(model, 1).Tracks[1]).SearchResults.Count);
                // Marked as already in the track database (rtdb.tsv).
                Assert.Equal(new[] { true, true, false }, Album(model, 1).Tracks.Skip(1).Select(t => ((SearchResultsTrack)t).IsTrackInDB));
                Assert.Equal(10, model.TotalResultCount);

                // Flat: one track per artist and title, the results the engine marked wrong under one generic track.
                model.SwitchToFlatTrackView();
                List<string> flat = Shown(model);
                Assert.Equal(10, flat.Count(s => !s.StartsWith("[")));
                Assert.Equal(new[] { "[Low Tide]", "[The Paper Lanterns - Harbour Lights]", "[The Paper Lanterns - Low Tide]", "[The Paper Lanterns - Paper Boats]", "[ZZZZZ]" },
                    flat.Where(s => s.StartsWith("[")));
                Assert.Equal(new[] { "VideoSite: Paper Boats - The Paper Lanterns [HD]", "VideoSite: Lights Over the Harbour - The Paper Lanterns fan video" },
                    flat.SkipWhile(s => s != "[ZZZZZ]").Skip(1));

                // By artist: a result without artist goes under "Unknown".
                model.SwitchToNormalTrackView();
                Assert.Equal(new[] { "[The Paper Lanterns]", "[Unknown]" }, Shown(model).Where(s => s.StartsWith("[")));
                Assert.Equal(new[] { "[Unknown]", "collection: Low Tide" }, Shown(model).SkipWhile(s => s != "[Unknown]"));
                Assert.Equal(10, model.TotalResultCount);
            }
        }

        /// <summary>
        /// With store purchase on (the test's own call) the store's offers join: the album's offer on the album's
        /// track 0, a track's offer on the numbered track of its album only. Within a track: collection, store,
        /// videos by rating, the rest by bitrate, highest first.
        /// </summary>
        [Fact]
        public void StoreOffersAndSortOrder()
        {
            using (SearchMusicDataModel model = Search("The Paper Lanterns", 12, true))
            {
                model.SwitchToAlbumView(Album(model, 1));
                List<ISearchResult> offers = ShownResults(model).Where(r => r.IsAmazonSearchResult).ToList();
                Assert.Equal(new[] { "Lights Over Water", "Harbour Lights" }, offers.OrderBy(o => o.Track.SequenceNumber).Select(o => o.Title));
                Assert.Same(Album(model, 1).Tracks[0], offers.Single(o => ((AmazonSearchResult)o).IsAlbum).Track);
                AmazonSearchResult track = (AmazonSearchResult)offers.Single(o => !((AmazonSearchResult)o).IsAlbum);
                Assert.Same(Album(model, 1).Tracks[1], track.Track);
                Assert.Equal(new object[] { "B0001LOW01-1", "0,99 EUR", 1, true }, new object[] { track.ASIN, track.Price, track.NumberOfTracks, track.CanStartPlay });
                Assert.Equal(new[]
                {
                    "collection: Harbour Lights",
                    "Amazon: Harbour Lights",
                    "VideoSite: The Paper Lanterns - Harbour Lights (Official Video)",
                    "VideoSite: Harbour Lights - Live at the Pier",
                    "AudioArchive: The Paper Lanterns - Harbour Lights.mp3",
                    "AudioArchive: harbour_lights_demo.mp3",
                }, Shown(model).SkipWhile(s => !s.StartsWith("[01")).Skip(1).Take(6));

                // Another album shows neither offer.
                model.SwitchToAlbumView(Album(model, 2));
                Assert.DoesNotContain(ShownResults(model), r => r.IsAmazonSearchResult);
            }
        }

        /// <summary>
        /// One result per plugin shown; the rest wait behind one "show all" item, which shows them and goes.
        /// </summary>
        [Fact]
        public void PerPluginLimitAndShowAll()
        {
            using (SearchMusicDataModel model = Search("The Paper Lanterns", 10, false, "MaxResultsPerPlugin=1"))
            {
                Func<List<string>> harbourLights = () => Shown(model).SkipWhile(s => s != "[The Paper Lanterns - Harbour Lights]").Skip(1).TakeWhile(s => !s.StartsWith("[")).ToList();
                Assert.Equal(new[]
                {
                    "collection: Harbour Lights",
                    "VideoSite: The Paper Lanterns - Harbour Lights (Official Video)",
                    "AudioArchive: The Paper Lanterns - Harbour Lights.mp3",
                    "show all",
                }, harbourLights());

                model.TracksAndSearchResults.OfType<ShowAllResultsOfTrackItem>().Single(i => i.m_track.Title == "Harbour Lights").ShowAll();
                Assert.Equal(5, harbourLights().Count);
                Assert.DoesNotContain("show all", harbourLights());
            }
        }

        /// <summary>
        /// Each filter setting hides its results at once and keeps them: turned back, they are shown again.
        /// </summary>
        [Fact]
        public void FilterHidesAndKeepsEveryResult()
        {
            using (SearchMusicDataModel model = Search("The Paper Lanterns", 10))
            {
                ISearchResultFilter filter = model.Filter;
                Assert.Equal(10, ShownResults(model).Count);

                filter.MinBitrate = 128;
                // The setting is written back to the settings file.
                Assert.Contains("MinBitrateFilter=128", File.ReadAllLines(CSMSettingsFile.FilePath));
                // Collection results carry no bitrate and stay.
                Assert.Equal(new[] { "harbour_lights_demo.mp3" }, Hidden(model));
                Assert.Equal(9, ShownResults(model).Count);
                filter.MinBitrate = 0;

                filter.Media = SearchResultFilter.MEDIA_VIDEO;
                Assert.True(ShownResults(model).All(r => r.IsVideo));
                Assert.Equal(5, ShownResults(model).Count);
                filter.Media = SearchResultFilter.MEDIA_AUDIO;
                Assert.Equal(5, ShownResults(model).Count(r => !r.IsVideo));
                filter.Media = SearchResultFilter.MEDIA_ALL;

                // The engine's two results marked wrong: the fan video, and the clip of the studio track found for the live one.
                filter.ExactMatch = true;
                Assert.Equal(new[] { "Lights Over the Harbour - The Paper Lanterns fan video" }, Hidden(model));
                Assert.Equal(8, ShownResults(model).Count);
                filter.ExactMatch = false;

                filter.ShowTracksFromMusicCollection = false;
                Assert.DoesNotContain(ShownResults(model), r => r.IsMusicCollectionSearchResult);
                Assert.Equal(8, ShownResults(model).Count);
                filter.ShowTracksFromMusicCollection = true;

                Assert.Equal(10, ShownResults(model).Count);
                Assert.Equal(10, model.TotalResultCount);
            }
        }

        /// <summary>The full titles of the engine's results the filter hides now.</summary>
        private static List<string> Hidden(SearchMusicDataModel model)
        {
            List<string> shown = ShownResults(model).Select(r => r.FullTitle).ToList();
            List<string> all = new[] { "The Paper Lanterns - Harbour Lights (Official Video)", "Harbour Lights - Live at the Pier", "The Paper Lanterns - Harbour Lights.mp3",
                "harbour_lights_demo.mp3", "Lights Over the Harbour - The Paper Lanterns fan video", "Paper Boats - The Paper Lanterns [HD]", "03 Low Tide.mp3" }.ToList();
            return all.Where(t => !shown.Contains(t)).OrderBy(t => t).ToList();
        }

        /// <summary>
        /// Recording as video hands each result to the recording engine, which keeps it processing; stopping cancels.
        /// </summary>
        [Fact]
        public void RecordAndStop()
        {
            using (SearchMusicDataModel model = Search("Nova Harbour", 1))
            {
                List<ISearchResult> results = ShownResults(model);
                model.RecordAsVideo(results, Album(model, 1));
                Assert.True(results[0].TormeraItem.IsProcessing);

                model.StopRecord(results);
                Assert.False(results[0].TormeraItem.IsProcessing);
            }
        }

        /// <summary>
        /// Wishing tracks and an album marks them once the model is told the wishlist changed; a selection of a
        /// wished and an unwished track adds both; all wished removes them. The licence allows no wishlist.
        /// </summary>
        [Fact]
        public void WishMarksOnAlbumAndTracks()
        {
            using (SearchMusicDataModel model = Search("Nova Harbour", 1))
            {
                SearchResultsAlbum album = Album(model, 1);
                model.SwitchToAlbumView(album);
                List<ITrack> tracks = album.Tracks.Skip(1).ToList();
                Func<bool[]> marks = () => tracks.Select(t => t.IsWished).ToArray();

                model.TriggerWishForTracks(new[] { tracks[0] });
                model.UpdateAfterWishlistChanged();
                Assert.Equal(new[] { true, false }, marks());
                model.TriggerWishForTracks(tracks);
                model.UpdateAfterWishlistChanged();
                Assert.Equal(new[] { true, true }, marks());
                model.TriggerWishForTracks(tracks);
                model.UpdateAfterWishlistChanged();
                Assert.Equal(new[] { false, false }, marks());

                model.TriggerWishForAlbums(new[] { album });
                model.UpdateAfterWishlistChanged();
                Assert.True(album.IsWished);

                List<string> changed = new List<string>();
                model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
                model.LicenceChanged();
                Assert.Equal(new[] { "IsWishAvailable" }, changed);
                Assert.False(model.IsWishAvailable);
            }
        }
    }
}
