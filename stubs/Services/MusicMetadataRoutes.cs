// Part of the web service stand-in (see WebServiceStandIn.cs): the music metadata service that SearchMusic
// (SearchMusic) asks for artists, releases and tracks, and the cover images of the albums. The protocol is
// this stand-in's own: GET SERVICE/ws/1/RESOURCE/?PARAMETERS answers one line per hit, tab-separated columns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Services
{
    public sealed partial class WebServiceStandIn
    {
        #region members
        private const int CoverSide = 16;
        #endregion

        partial void AddMoreRoutes()
        {
            Map(@"^[^/]*/ws/1/artist/?$", MetadataArtists);
            Map(@"^[^/]*/ws/1/release/?$", MetadataReleases);
            Map(@"^[^/]*/ws/1/track/?$", MetadataTracks);
            Map(@"^[^/]+/[^?]+\.(jpg|jpeg|png)$", CoverImage);
        }

        #region metadata
        /// <summary>
        /// artist/?name=NAME: artists whose name holds the name (case ignored), best first, as
        /// "artist id TAB name TAB score"; score 100 for the same name, less the more the name holds besides.
        /// </summary>
        private ServiceReply MetadataArtists(ServiceRequest request, Match match)
        {
            string name = (request.Query["name"] ?? string.Empty).Trim();
            if (name.Length == 0)
            {
                return ServiceReply.Status(400, "name missing");
            }
            IEnumerable<string> lines = m_data.Artists
                .Where(a => a.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(a => new { Artist = a, Score = 100 * name.Length / a.Name.Length })
                .OrderByDescending(hit => hit.Score)
                .Select(hit => string.Join("\t", hit.Artist.Id, hit.Artist.Name, hit.Score.ToString(CultureInfo.InvariantCulture)));
            return ServiceReply.Text(Lines(lines));
        }

        /// <summary>
        /// release/?title=TITLE[&amp;type=TYPE]: releases whose title holds the title (case ignored), of that type if given,
        /// as "release id TAB title TAB artist TAB date TAB ASIN TAB cover URL".
        /// </summary>
        private ServiceReply MetadataReleases(ServiceRequest request, Match match)
        {
            string title = (request.Query["title"] ?? string.Empty).Trim();
            string type = request.Query["type"];
            if (title.Length == 0)
            {
                return ServiceReply.Status(400, "title missing");
            }
            IEnumerable<string> lines = m_data.Artists
                .SelectMany(a => a.Albums.Select(al => new { Artist = a, Album = al }))
                .Where(hit => hit.Album.Name.IndexOf(title, StringComparison.OrdinalIgnoreCase) >= 0
                    && (string.IsNullOrEmpty(type) || string.Equals(hit.Album.Type, type, StringComparison.OrdinalIgnoreCase)))
                .Select(hit => string.Join("\t", hit.Album.Id, hit.Album.Name, hit.Artist.Name, hit.Album.Date, hit.Album.Asin, hit.Album.Cover));
            return ServiceReply.Text(Lines(lines));
        }

        /// <summary>
        /// track/?release=ID: the tracks of the release in order, as "number TAB artist TAB title TAB length in seconds";
        /// the artist is the track's own or else the release's.
        /// </summary>
        private ServiceReply MetadataTracks(ServiceRequest request, Match match)
        {
            string release = request.Query["release"];
            ArtistData artist = m_data.Artists.Find(a => a.Albums.Exists(al => al.Id == release));
            if (string.IsNullOrEmpty(release) || artist == null)
            {
                return ServiceReply.Status(404, "no release " + release);
            }
            List<TrackData> tracks = artist.Albums.Find(al => al.Id == release).Tracks;
            IEnumerable<string> lines = tracks.Select((t, i) => string.Join("\t",
                (i + 1).ToString(CultureInfo.InvariantCulture), string.IsNullOrEmpty(t.Artist) ? artist.Name : t.Artist,
                t.Title, t.Length.ToString(CultureInfo.InvariantCulture)));
            return ServiceReply.Text(Lines(lines));
        }

        private static string Lines(IEnumerable<string> lines)
        {
            StringBuilder text = new StringBuilder();
            foreach (string line in lines)
            {
                text.Append(line).Append('\n');
            }
            return text.ToString();
        }
        #endregion

        #region covers
        /// <summary>
        /// The cover of the album whose cover URL this is: a small bitmap in a colour made from the album's name.
        /// </summary>
        private ServiceReply CoverImage(ServiceRequest request, Match match)
        {
            string target = request.Url.Host + request.Url.AbsolutePath;
            AlbumData album = m_data.Artists.SelectMany(a => a.Albums).FirstOrDefault(al =>
                !string.IsNullOrEmpty(al.Cover) && Uri.IsWellFormedUriString(al.Cover, UriKind.Absolute)
                && string.Equals(new Uri(al.Cover).Host + new Uri(al.Cover).AbsolutePath, target, StringComparison.OrdinalIgnoreCase));
            if (album == null)
            {
                return ServiceReply.Status(404, "no cover " + target);
            }
            uint colour = 2166136261;
            foreach (char c in album.Name)
            {
                colour = (colour ^ c) * 16777619;
            }
            int rowBytes = CoverSide * 3;
            byte[] bitmap = new byte[54 + rowBytes * CoverSide];
            bitmap[0] = (byte)'B';
            bitmap[1] = (byte)'M';
            PutInt(bitmap, 2, bitmap.Length);
            PutInt(bitmap, 10, 54);
            PutInt(bitmap, 14, 40);
            PutInt(bitmap, 18, CoverSide);
            PutInt(bitmap, 22, CoverSide);
            bitmap[26] = 1;
            bitmap[28] = 24;
            PutInt(bitmap, 34, rowBytes * CoverSide);
            for (int pixel = 54; pixel < bitmap.Length; pixel += 3)
            {
                bitmap[pixel] = (byte)colour;
                bitmap[pixel + 1] = (byte)(colour >> 8);
                bitmap[pixel + 2] = (byte)(colour >> 16);
            }
            return new ServiceReply(200, "image/bmp", bitmap);
        }

        private static void PutInt(byte[] buffer, int offset, int value)
        {
            for (int i = 0; i < 4; i++)
            {
                buffer[offset + i] = (byte)(value >> (8 * i));
            }
        }
        #endregion
    }

    public partial class TrackData
    {
        /// <summary>The track's own artist, on compilations; empty: the album's artist.</summary>
        public string Artist { get; set; } = string.Empty;
    }
}
