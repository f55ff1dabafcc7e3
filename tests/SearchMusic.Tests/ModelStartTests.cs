using System.IO;
using ManagedInterfaces;
using SearchMusic;
using Xunit;

namespace SearchMusic.Tests
{
    public class ModelStartTests
    {
        /// <summary>
        /// The constructor joins the settings file, the business-logic proxy and the result
        /// processor: the filter starts with the stored settings and a view is set.
        /// </summary>
        [Fact]
        public void ConstructorJoinsSettingsIntoFilterAndView()
        {
            string settings = Path.Combine(Path.GetTempPath(), "SearchMusic.start." + System.Guid.NewGuid().ToString("N") + ".settings");
            File.WriteAllLines(settings, new[] { "MusicBrainzWebServiceUrl=http://metadata.example/ws/1/", "MinBitrateFilter=128", "MediaTypeFilter=2", "ShowSearchResultsExactMatching=true" });
            try
            {
                using (SearchMusicDataModel model = new SearchMusicDataModel(new TormeraInterfaces(new MemoryWishlistBusinessLogic()), settings))
                {
                    ISearchResultFilter filter = model.Filter;
                    Assert.Equal((ushort)128, filter.MinBitrate);
                    Assert.Equal((ushort)2, filter.Media);
                    Assert.True(filter.ExactMatch);
                    Assert.IsType<AllTracksViewSort>(model.TracksAndSearchResultsComparer);
                    Assert.False(model.IsSearching);

                    filter.MinBitrate = 192;
                    Assert.Contains("MinBitrateFilter=192", File.ReadAllLines(settings));
                }
            }
            finally
            {
                File.Delete(settings);
            }
        }
    }
}
