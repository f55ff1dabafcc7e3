using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using AmazonPurchase;
using Xunit;

namespace SearchMusic.Tests
{
    [Collection("search music")]
    public class StoreAndLifecycleTests
    {
        private readonly SearchMusicFixture fixture;

        public StoreAndLifecycleTests(SearchMusicFixture fixture)
        {
            this.fixture = fixture;
            CSMMessageBoxes.Clear();
        }

        /// <summary>
        /// Below 20 the purchase needs no dialog; from 20 on (or always, when the setting says so)
        /// it takes the buy dialog's answer.
        /// </summary>
        [Fact]
        public void PurchaseAskBelowAndAboveThreshold()
        {
            using (SearchMusicDataModel model = this.fixture.NewModel())
            {
                Assert.True(model.AskAmazonPurchase("Paper Boats", "EUR", 19.99));
                Assert.Empty(CSMMessageBoxes.Shown);
                Assert.False(model.AskAmazonPurchase("Lights Over Water", "EUR", 20));
                CSMMessageBoxes.Script("AmazonBuy", AmazonMessageBoxResult.AMR_Buy);
                Assert.True(model.AskAmazonPurchase("Lights Over Water", "EUR", 20));

                File.AppendAllLines(CSMSettingsFile.FilePath, new[] { "AmazonPurchaseAskAlways=true" });
                Assert.False(model.AskAmazonPurchase("Paper Boats", "EUR", 0.99));
                Assert.Equal(new[] { "AmazonBuy", "AmazonBuy", "AmazonBuy" }, CSMMessageBoxes.Shown);
            }
        }

        /// <summary>
        /// Nobody is logged in: the automatic activation switches purchase off without a dialog, the
        /// manual one asks to log in and, dismissed, stays off.
        /// </summary>
        [Fact]
        public void ActivationEndsInactiveWhenNotLoggedIn()
        {
            using (SearchMusicDataModel model = this.fixture.NewModel())
            {
                model.IsAmazonPurchaseActive = true;
                model.ActivateAmazonPurchase(true);
                Assert.True(SearchMusicFixture.WaitFor(() => !model.IsAmazonPurchaseActive));
                Assert.Empty(CSMMessageBoxes.Shown);
                Assert.Contains("AmazonPurchaseActive=False", File.ReadAllLines(CSMSettingsFile.FilePath));

                model.ActivateAmazonPurchase(false);
                Assert.True(SearchMusicFixture.WaitFor(() => CSMMessageBoxes.Shown.Count == 1));
                Assert.Equal("AmazonLogin", CSMMessageBoxes.Shown[0]);
                Assert.False(model.IsAmazonPurchaseActive);
                Assert.False(model.IsAmazonAccount);
            }
        }

        /// <summary>
        /// The test signs in and lets the downloader install: the login and install events activate
        /// purchase. Deactivating asks; dismissed it stays on, "change account" logs out.
        /// </summary>
        [Fact]
        public void ActivationWithTestsOwnLoginAndInstall()
        {
            using (SearchMusicDataModel model = this.fixture.NewModel())
            {
                AmazonPlugin.TestLogin("alice");
                AmazonPlugin.TestInstallDownloader();
                CSMMessageBoxes.Script("AmazonLogin", AmazonMessageBoxResult.AMR_Login);
                CSMMessageBoxes.Script("AmazonDownloaderInstall", AmazonMessageBoxResult.AMR_Install);

                model.ActivateAmazonPurchase(false);
                Assert.True(SearchMusicFixture.WaitFor(() => model.IsAmazonPurchaseActive));
                Assert.Equal(new[] { "AmazonLogin", "AmazonDownloaderInstall", "AmazonDownloaderInstalled" }, CSMMessageBoxes.Shown);
                Assert.True(model.IsAmazonAccount);

                model.DeactivateAmazonPurchase(false);
                Assert.True(model.IsAmazonPurchaseActive);
                CSMMessageBoxes.Script("AmazonDeactivate", AmazonMessageBoxResult.AMR_LoginChangeAccount);
                model.DeactivateAmazonPurchase(false);
                Assert.False(model.IsAmazonPurchaseActive);
                Assert.False(model.IsAmazonAccount);
            }
        }

        /// <summary>
        /// The business logic fills the extra info of a found result from the engine; the result tells
        /// its bindings and may be loaded again.
        /// </summary>
        [Fact]
        public void ExtraInfoLoadedForResult()
        {
            using (SearchMusicDataModel model = this.fixture.NewModel())
            {
                model.SearchForArtist("Nova Harbour");
                Assert.True(SearchMusicFixture.WaitFor(() => model.TracksAndSearchResults.OfType<SearchResult>().Any()));
                SearchResult result = model.TracksAndSearchResults.OfType<SearchResult>().Single();
                ConcurrentQueue<string> changed = new ConcurrentQueue<string>();
                result.PropertyChanged += (s, e) => changed.Enqueue(e.PropertyName);

                model.LoadSearchResultExtraInfoAndPreview(result);
                Assert.True(SearchMusicFixture.WaitFor(() => changed.Contains("Tags")));
                Assert.Equal("4:41", result.Duration);
                Assert.Equal("9981", result.NoOfViews);
                Assert.Equal(3, result.UserRating);
                Assert.False(result.IsExtraInfoLoading);
            }
        }

        /// <summary>
        /// After three manual searches the question is asked (no plugin); "don't show again" ends
        /// it. Both are kept in the settings file.
        /// </summary>
        [Fact]
        public void SatisfactionQuestionAfterThreeManualSearches()
        {
            using (SearchMusicDataModel model = this.fixture.NewModel())
            {
                model.IncreaseManualSearchCount();
                model.IncreaseManualSearchCount();
                Assert.True(model.AreYouSatisfiedWithYourSearchResults);
                model.IncreaseManualSearchCount();
                Assert.False(model.AreYouSatisfiedWithYourSearchResults);
                Assert.Contains("ManualSearchCount=3", File.ReadAllLines(CSMSettingsFile.FilePath));

                model.DontShowAgain_AreYouSatisfiedWithSearchResults();
                Assert.True(model.AreYouSatisfiedWithYourSearchResults);
                Assert.Contains("SatisfactionQuestionEnabled=False", File.ReadAllLines(CSMSettingsFile.FilePath));
            }
        }

        /// <summary>
        /// Stop ends the search and resets the model; results that complete afterwards are
        /// dropped. Disposing twice frees the native synonym object once.
        /// </summary>
        [Fact]
        public void StopUnInitializeAndDisposeTwice()
        {
            SearchMusicDataModel model = this.fixture.NewModel();
            model.SearchForCompilation("Summer Hits");
            model.RetrieveProposals("aurora", 5);
            Assert.NotEmpty(model.SearchProposals);
            Assert.True(model.IsSearching);

            model.Stop();
            Assert.Empty(model.SearchProposals);
            Assert.False(model.IsSearching);
            ConcurrentQueue<string> changed;
            SearchResult result = NewResult("vs-nova-01", out changed);
            model.LoadSearchResultExtraInfoAndPreview(result);
            Assert.True(SearchMusicFixture.WaitFor(() => !result.IsExtraInfoLoading));
            Assert.False(SearchMusicFixture.WaitFor(() => !changed.IsEmpty, 300));

            model.UnInitialize();
            model.Dispose();
            Assert.Null(Record.Exception(() => model.Dispose()));
        }

        private static unsafe SearchResult NewResult(string clipUid, out ConcurrentQueue<string> changed)
        {
            CSMTrackItem* item = CSMTrackItem.Create();
            NativeStrings.Set(&item->m_pszClipUID, clipUid);
            NativeStrings.Set(&item->m_pszTitle, clipUid);
            SearchResult result = new SearchResult(item);
            ConcurrentQueue<string> names = new ConcurrentQueue<string>();
            result.PropertyChanged += (s, e) => names.Enqueue(e.PropertyName);
            changed = names;
            return result;
        }
    }
}
