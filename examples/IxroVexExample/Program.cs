// Example of IxroVex: starts the web service stand-in, points the HTTP proxy at it,
// runs each of the part's six features briefly and prints what came back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using AutoRip;
using IxroVex;
using IxroVex.Discography;
using IxroVex.Favorites;
using IxroVex.SearchProposal;
using IxroVex.SimilarArtists;
using IxroVex.TormeraSync;
using ManagedInterfaces;
using Services;

namespace IxroVexExample
{
    /// <summary>Runs IxroVex's six features against the web service stand-in and prints the results.</summary>
    internal static class Program
    {
        private static void Main()
        {
            using (WebServiceStandIn services = WebServiceStandIn.Start())
            {
                WebRequest.DefaultWebProxy = services.Proxy;
                Console.WriteLine("Web service stand-in on port " + services.Port);

                // 1. song file server
                string song = Path.GetTempFileName();
                File.WriteAllText(song, "RIFF....a short song");
                AnywhereHTTPServer server = new AnywhereHTTPServer(WebServiceStandIn.FreePort().ToString(), Path.GetTempPath());
                server.Start();
                // The path is escaped so its separators and any spaces arrive as one query value.
                string url = server.getUrl() + "?filepath=" + Uri.EscapeDataString(song);
                using (HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }))
                {
                    // Result blocks Main until the download ends; a failed request surfaces as an
                    // AggregateException.
                    byte[] bytes = client.GetByteArrayAsync(url).Result;
                    Console.WriteLine("1. " + url + " -> " + bytes.Length + " bytes: " + System.Text.Encoding.ASCII.GetString(bytes));
                }
                // The server is stopped before its file is deleted.
                server.Stop();
                File.Delete(song);

                // 2. albums of an artist
                ManualResetEvent done = new ManualResetEvent(false);
                List<MusicReleaseGroup> albums = null;
                // The callback stores the result and sets done, which is the only thing Main waits
                // on before reading albums.
                AlbumsOfArtistRequest request = new AlbumsOfArtistRequest(delegate(object sender, RunWorkerCompletedEventArgs e)
                {
                    albums = e.Result as List<MusicReleaseGroup>;
                    done.Set();
                });
                request.GetAlbumsAsync("a1f0c3e2-0001-4000-8000-000000000001");
                // If ten seconds pass before the callback, albums is still null and albums.Count
                // on the next line throws a NullReferenceException.
                done.WaitOne(10000);
                Console.WriteLine("2. albums: " + albums.Count);
                foreach (MusicReleaseGroup album in albums)
                {
                    Console.WriteLine("   " + album.ReleaseYear + " " + album.Name + " [" + album.MusicBrainzId + "] ASIN=" + album.ASIN + " cover=" + album.UrlToCoverPicture);
                }

                // 3. favourites
                List<FavoriteStationInterface> favourites = new List<FavoriteStationInterface>
                {
                    new FavoriteStation(12, 7, "Morning", 2),
                    new FavoriteStation(5, 3, "Morning", 0),
                    new FavoriteStation(40, 1, "Evening", 1)
                };
                // Only the first favourite gets a Modified value; its fractional part shows as a
                // dot because the print below uses the invariant culture.
                favourites[0].Modified = 1700000000.5;
                // The heading printed next calls this order "by index", and each line shows
                // sortIndex first so the order can be checked.
                favourites.Sort(new FavoriteIndexComparer());
                Console.WriteLine("3. favourites by index:");
                foreach (FavoriteStationInterface favourite in favourites)
                {
                    Console.WriteLine("   " + favourite.sortIndex + " " + favourite.Id + " modified=" + favourite.Modified.ToString(System.Globalization.CultureInfo.InvariantCulture) + " new=" + favourite.IsNew);
                }
                // Two lists whose names differ only in letter case, so the printed result shows
                // whether FavoriteList equality ignores case.
                Console.WriteLine("   list 'Morning' equals 'MORNING': " + new FavoriteList("Morning").Equals(new FavoriteList("MORNING")));

                // 4. search proposals
                List<string> proposals = new YouTubeSearchProposal().GetResults("pa");
                Console.WriteLine("4. proposals for 'pa': " + string.Join(" | ", proposals));

                // 5. similar artists from both services
                List<SimilarArtistInterface> similar = new AudioScrobblerSimilarArtists().Retrieve("Nova Harbour");
                // Both services' results go into one list before sorting, so they are ordered
                // together and not per service.
                similar.AddRange(new TormeraSimilarArtist().Retrieve("Glass Orchard"));
                similar.Sort(new SortSimilarArtistsBySimilarity());
                Console.WriteLine("5. similar artists:");
                foreach (SimilarArtistInterface artist in similar)
                {
                    Console.WriteLine("   " + artist.Similarity.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + artist.Name);
                }

                // 6. cloud sync
                ITormeraLoginAccount account = new CloudLoginAccount("http://cloud.example/1.0/", "alice");
                // Binds the communicator to this account and to the favourites collection; the
                // account's BaseUrl ends with '/' and the user name follows it.
                TormeraCloudComunicator cloud = new TormeraCloudComunicator(account, TormeraCloudComunicator.eCollection.favourites);
                // The list overload is the one printed as POST; the single-object overload further
                // down is printed as PUT.
                TormeraCloudResponse first = cloud.UpdateWBO(new List<WeaveBasicObject>
                {
                    new WeaveBasicObject(favourites[0].Id, favourites[0].ListName) { sortindex = 0 },
                    new WeaveBasicObject(favourites[1].Id, favourites[1].ListName) { sortindex = 2 }
                });
                // first.Modified is reused in the last line as the threshold for newer objects.
                Console.WriteLine("6. POST: modified " + first.Modified.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", success " + string.Join(", ", first.Success));
                TormeraCloudResponse second = cloud.UpdateWBO(new WeaveBasicObject(favourites[2].Id, favourites[2].ListName) { sortindex = 1 });
                Console.WriteLine("   PUT: modified " + second.Modified.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", success " + string.Join(", ", second.Success));
                // Asks for the objects newer than 0 and prints each with its sort index, id,
                // payload and modified value.
                foreach (WeaveBasicObject wbo in cloud.GetWBOList(0))
                {
                    Console.WriteLine("   GET newer 0: " + wbo.sortindex + " " + wbo.id + " " + wbo.payload + " " + wbo.modified.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                Console.WriteLine("   GET newer than the POST: " + cloud.GetWBOList(first.Modified).Count + " object(s)");
            }
        }
    }
}
