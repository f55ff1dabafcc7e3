// Part of the web service stand-in (see WebServiceStandIn.cs): the data its replies are computed from,
// read from ServiceData.json. The classes are partial: another part may add fields in its own file.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Services
{
    /// <summary>
    /// Everything the stand-in knows: artists with their albums, tracks and similar artists.
    /// </summary>
    public partial class ServiceData
    {
        public List<ArtistData> Artists { get; set; } = new List<ArtistData>();

        public static ServiceData Load(string path)
        {
            return JsonConvert.DeserializeObject<ServiceData>(File.ReadAllText(path));
        }

        /// <summary>The artist with this id or (case ignored) name; null if none.</summary>
        public ArtistData FindArtist(string idOrName)
        {
            return Artists.Find(a => a.Id == idOrName || string.Equals(a.Name, idOrName, StringComparison.OrdinalIgnoreCase));
        }
    }

    public partial class ArtistData
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public List<AlbumData> Albums { get; set; } = new List<AlbumData>();

        public List<SimilarData> Similar { get; set; } = new List<SimilarData>();
    }

    public partial class AlbumData
    {
        /// <summary>Release group id.</summary>
        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>Release date, "yyyy", "yyyy-mm" or "yyyy-mm-dd"; may be empty.</summary>
        public string Date { get; set; } = string.Empty;

        public string Type { get; set; } = "Album";

        public string Asin { get; set; } = string.Empty;

        public string Cover { get; set; } = string.Empty;

        public List<TrackData> Tracks { get; set; } = new List<TrackData>();
    }

    public partial class TrackData
    {
        public string Id { get; set; }

        public string Title { get; set; }

        /// <summary>Length in seconds.</summary>
        public int Length { get; set; }
    }

    public partial class SimilarData
    {
        public string Name { get; set; }

        /// <summary>How similar, 0 to 1.</summary>
        public float Match { get; set; }
    }
}
