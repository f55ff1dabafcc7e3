// Example of SearchMusic: starts the web service stand-in, points the HTTP proxy at it, builds the
// search model with its constructor, asks for proposals, runs an artist search and prints the albums, their
// tracks and the results shown under the first album's tracks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using ManagedInterfaces;
using SearchMusic;
using Services;

namespace SearchMusicExample
{
    internal static class Program
    {
        private static void Main()
        {
            using (WebServiceStandIn services = WebServiceStandIn.Start())
            {
                WebRequest.DefaultWebProxy = services.Proxy;
                // The user's music collection: one file.
                string collection = Path.Combine(Path.GetTempPath(), "SearchMusicExample." + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(collection);
                // The collection holds a single empty .mp3 whose name carries the artist searched
                // for below.
                File.WriteAllText(Path.Combine(collection, "The Paper Lanterns - Harbour Lights.mp3"), string.Empty);
                string settings = Path.Combine(collection, "SearchMusic.settings");
                // The shipped settings are copied from the program folder and two keys are
                // appended, so the model reads the shipped values plus this run's database file
                // and collection folder while the shipped file stays unchanged.
                List<string> lines = new List<string>(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "SearchMusic.settings")));
                lines.Add("RTDBFilePath=" + Path.Combine(AppContext.BaseDirectory, "rtdb.tsv"));
                lines.Add("MusicCollectionFolder=" + collection);
                File.WriteAllLines(settings, lines);

                // The model is disposed at the end of this block, before the folder it reads is
                // deleted.
                using (SearchMusicDataModel model = new SearchMusicDataModel(new TormeraInterfaces(new MemoryWishlistBusinessLogic()), settings))
                {
                    model.RetrieveProposals("paper", 5);
                    Console.WriteLine("Proposals for \"paper\":");
                    foreach (SearchProposalItemInterface proposal in model.SearchProposals)
                    {
                        Console.WriteLine("  " + proposal.Type + ": " + proposal.Name + (string.IsNullOrEmpty(proposal.Details) ? "" : " (" + proposal.Details + ")"));
                    }

                    model.SearchForArtist("The Paper Lanterns");
                    // The example does not count on the search having finished when
                    // SearchForArtist returns; it polls instead.
                    WaitUntilSettled(model);
                    Console.WriteLine("Albums of The Paper Lanterns:");
                    // Skip(1) leaves out the first entry of Albums and, inside, the first entry of
                    // each album's Tracks; WaitUntilSettled also checks only the albums after the
                    // first entry.
                    foreach (SearchResultsAlbum album in model.ArtistSearchView.Albums.Skip(1))
                    {
                        // An empty Cover string prints "none"; Length is read directly, so a null
                        // Cover would throw.
                        Console.WriteLine("  " + album.Year + " " + album.Album + ", cover: " + (album.Cover.Length == 0 ? "none" : Path.GetFileName(album.Cover)));
                        foreach (SearchResultsTrack track in album.Tracks.Skip(1))
                        {
                            Console.WriteLine("    " + track.TitlePrefixedWithSequenceNumber);
                        }
                    }

                    // Index 1 is the first album the loop above printed.
                    SearchResultsAlbum first = (SearchResultsAlbum)model.ArtistSearchView.Albums[1];
                    model.SwitchToAlbumView(first);
                    Console.WriteLine("Results under the tracks of " + first.Album + " (" + model.TotalResultCount + " results found in all):");
                    Print(model);
                }
                Directory.Delete(collection, true);
            }
        }

        /// <summary>
        /// Waits until every album has its tracks and no result has come for a second.
        /// </summary>
        private static void WaitUntilSettled(SearchMusicDataModel model)
        {
            // -1 matches no real count, so the first pass cannot return; with counts 3, 7, 7 and
            // every album tracked, it returns after the third second.
            int count = -1;
            // It gives up after 100 one-second waits and returns without any sign, so the prints
            // below may then show an unsettled state.
            for (int i = 0; i < 100; ++i)
            {
                Thread.Sleep(1000);
                // True only when there is at least one album after the first entry and every such
                // album has at least one track.
                bool tracked = model.ArtistSearchView.Albums.Count > 1 && model.ArtistSearchView.Albums.Skip(1).All(a => a.Tracks.Count > 0);
                if (tracked && model.TotalResultCount == count)
                {
                    return;
                }
                count = model.TotalResultCount;
            }
        }

        /// <summary>
        /// The shown list, sorted as the GUI sorts it: each track, then its results.
        /// </summary>
        private static void Print(SearchMusicDataModel model)
        {
            // ToList copies the items, so sorting never reorders the model's own collection.
            List<object> items = model.TracksAndSearchResults.ToList();
            IComparer comparer = model.TracksAndSearchResultsComparer;
            // The comparer is the non-generic IComparer, so its Compare method is passed as the
            // Comparison<object> that List.Sort takes.
            items.Sort(comparer.Compare);
            foreach (object item in items)
            {
                // Items that are not ISearchResult are the track rows and are printed through
                // their ToString.
                ISearchResult result = item as ISearchResult;
                if (result == null)
                {
                    Console.WriteLine("  " + item);
                }
                else
                {
                    Console.WriteLine("      " + (result.IsMusicCollectionSearchResult ? "collection" : result.Plugin) + ": " + result.DisplayName
                        + (result.IsVideo ? ", video, rating " + result.Rating : ", bitrate " + result.Bitrate));
                }
            }
        }
    }
}
