// Part of the web service stand-in (see WebServiceStandIn.cs): the services IxroVex calls —
// release groups of an artist, video-site search suggestions, similar artists from two services, and the
// cloud store of objects (kept in memory while the stand-in runs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Services
{
    public sealed partial class WebServiceStandIn
    {
        #region members
        private const int MaxSuggestions = 10;
        private readonly object m_cloudLock = new object();
        private readonly Dictionary<string, Dictionary<string, JObject>> m_cloud = new Dictionary<string, Dictionary<string, JObject>>();
        private double m_lastModified;
        #endregion

        private void AddIxroVexRoutes()
        {
            Map(@"^[^/]*/rs/1/release_groups_gid/?$", ReleaseGroups);
            Map(@"^[^/]*/complete/search$", Suggestions);
            Map(@"^[^/]*/2\.0/artist/(?<artist>[^/]+)/similar\.txt$", ScrobblerSimilar);
            Map(@"^[^/]*/similar_artists\.php$", BackendSimilar);
            Map(@"^[^/]*/(.*/)?(?<user>[^/]+)/storage/(?<collection>[^/]+)/(?<id>[^/]*)$", CloudStorage);
        }

        #region release groups
        /// <summary>
        /// ?gid=ARTIST: one line per album, 7 tab-separated columns:
        /// artist id, name, cover URL, release date, ASIN, type, release group id.
        /// </summary>
        private ServiceReply ReleaseGroups(ServiceRequest request, Match match)
        {
            string gid = request.Query["gid"];
            if (string.IsNullOrEmpty(gid))
            {
                return ServiceReply.Status(400, "gid missing");
            }
            ArtistData artist = m_data.Artists.Find(a => a.Id == gid);
            if (artist == null)
            {
                return ServiceReply.Status(404, "no artist " + gid);
            }
            StringBuilder text = new StringBuilder();
            foreach (AlbumData album in artist.Albums)
            {
                text.Append(string.Join("\t", artist.Id, album.Name, album.Cover, album.Date, album.Asin, album.Type, album.Id)).Append('\n');
            }
            return ServiceReply.Text(text.ToString());
        }
        #endregion

        #region suggestions
        /// <summary>
        /// ?q=TEXT&amp;jsonp=CALLBACK: artist, album and track names that begin with the text (or have a word that does),
        /// as CALLBACK(["TEXT",[["name","0","0"],...]]).
        /// </summary>
        private ServiceReply Suggestions(ServiceRequest request, Match match)
        {
            string typed = request.Query["q"];
            if (typed == null)
            {
                return ServiceReply.Status(400, "q missing");
            }
            string text = typed.Trim().ToLowerInvariant();
            IEnumerable<string> names = m_data.Artists.SelectMany(a => new[] { a.Name }
                .Concat(a.Albums.Select(al => al.Name))
                .Concat(a.Albums.SelectMany(al => al.Tracks.Select(t => t.Title))));
            List<string> found = names.Distinct(StringComparer.OrdinalIgnoreCase)
                .Where(n => text.Length > 0 && (n.ToLowerInvariant().StartsWith(text) || n.ToLowerInvariant().Contains(" " + text)))
                .OrderBy(n => n.ToLowerInvariant().StartsWith(text) ? 0 : 1)
                .ThenBy(n => n, StringComparer.OrdinalIgnoreCase)
                .Take(MaxSuggestions)
                .ToList();
            JArray entries = new JArray();
            for (int i = 0; i < found.Count; i++)
            {
                entries.Add(new JArray(found[i], "0", i.ToString(CultureInfo.InvariantCulture)));
            }
            string json = new JArray(typed, entries).ToString(Formatting.None);
            string callback = request.Query["jsonp"];
            return ServiceReply.Text(string.IsNullOrEmpty(callback) ? json : callback + "(" + json + ")", "text/javascript");
        }
        #endregion

        #region similar artists
        /// <summary>/2.0/artist/NAME/similar.txt: lines "similarity,artist id,name".</summary>
        private ServiceReply ScrobblerSimilar(ServiceRequest request, Match match)
        {
            return Similar(match.Groups["artist"].Value, s => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", s.Match, IdOf(s.Name), s.Name));
        }

        /// <summary>similar_artists.php?artist=NAME: lines "name TAB similarity".</summary>
        private ServiceReply BackendSimilar(ServiceRequest request, Match match)
        {
            return Similar(request.Query["artist"], s => string.Format(CultureInfo.InvariantCulture, "{0}\t{1}", s.Name, s.Match));
        }

        private ServiceReply Similar(string name, Func<SimilarData, string> line)
        {
            ArtistData artist = string.IsNullOrEmpty(name) ? null : m_data.FindArtist(name);
            if (artist == null)
            {
                return ServiceReply.Status(404, "no artist " + name);
            }
            return ServiceReply.Text(string.Join("\n", artist.Similar.Select(line)));
        }

        private string IdOf(string name)
        {
            ArtistData artist = m_data.FindArtist(name);
            return artist == null ? string.Empty : artist.Id;
        }
        #endregion

        #region cloud store
        /// <summary>
        /// .../USER/storage/COLLECTION/[ID], objects kept per user and collection.
        /// PUT ID stores one object, POST stores an array; both answer {"modified":"TIME","success":[ids]}.
        /// GET lists the collection as whole objects: newer=TIME keeps later objects, sort=index orders them.
        /// </summary>
        private ServiceReply CloudStorage(ServiceRequest request, Match match)
        {
            string user = match.Groups["user"].Value;
            string id = match.Groups["id"].Value;
            lock (m_cloudLock)
            {
                string key = user + "/" + match.Groups["collection"].Value;
                Dictionary<string, JObject> store;
                if (!m_cloud.TryGetValue(key, out store))
                {
                    store = new Dictionary<string, JObject>();
                    m_cloud[key] = store;
                }
                switch (request.Method)
                {
                    case "GET":
                        return ListObjects(store, request);
                    case "PUT":
                        JObject single = JObject.Parse(request.Body);
                        single["id"] = id;
                        return StoreObjects(store, new JArray(single));
                    case "POST":
                        return StoreObjects(store, JArray.Parse(request.Body));
                }
            }
            return ServiceReply.Status(405, request.Method + " not served");
        }

        private ServiceReply StoreObjects(Dictionary<string, JObject> store, JArray objects)
        {
            double modified = NextModified();
            JArray success = new JArray();
            foreach (JObject obj in objects)
            {
                string id = (string)obj["id"];
                JToken sortIndex = obj["sortindex"];
                store[id] = new JObject(
                    new JProperty("id", id),
                    new JProperty("modified", modified),
                    new JProperty("sortindex", sortIndex == null || sortIndex.Type == JTokenType.Null ? 0 : (int)sortIndex),
                    new JProperty("payload", (string)obj["payload"] ?? string.Empty));
                success.Add(id);
            }
            JObject answer = new JObject(
                new JProperty("modified", modified.ToString("0.00", CultureInfo.InvariantCulture)),
                new JProperty("success", success));
            return ServiceReply.Text(answer.ToString(Formatting.None), "application/json");
        }

        private static ServiceReply ListObjects(Dictionary<string, JObject> store, ServiceRequest request)
        {
            IEnumerable<JObject> objects = store.Values;
            string newer = request.Query["newer"];
            if (!string.IsNullOrEmpty(newer))
            {
                double since = double.Parse(newer, CultureInfo.InvariantCulture);
                objects = objects.Where(o => (double)o["modified"] > since);
            }
            if (request.Query["sort"] == "index")
            {
                objects = objects.OrderByDescending(o => (int)o["sortindex"]);
            }
            return ServiceReply.Text(new JArray(objects).ToString(Formatting.None), "application/json");
        }

        /// <summary>Server time in seconds with two decimals, later than any time given before.</summary>
        private double NextModified()
        {
            double now = Math.Round((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds, 2);
            m_lastModified = Math.Max(now, Math.Round(m_lastModified + 0.01, 2));
            return m_lastModified;
        }
        #endregion
    }
}
