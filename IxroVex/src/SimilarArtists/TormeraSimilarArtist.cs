using System.Collections.Generic;
using System;
using System.Text;
using System.Net;
using ManagedInterfaces;
using System.Globalization;

namespace IxroVex.SimilarArtists
{
    /// <summary>
    /// Prestep for similar artists retrieval
    /// Retrieves artist list from Tormera backend
    /// </summary>
    public class TormeraSimilarArtist : SimilarArtistsRetrieverInterface
    {

        /// <summary>
        /// The escaped artist name is appended directly after this query prefix.
        /// </summary>
        private readonly string baseUrl = "http://artists.example/similar_artists.php?artist=";

        private string GetResponse(WebRequest request)
        {
            try
            {
                using (HttpWebResponse webResponse = request.GetResponse() as HttpWebResponse)
                using (System.IO.StreamReader reader = new System.IO.StreamReader(webResponse.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                // The exception is discarded, and the empty string below stands for any failure.
                e.ToString();
            }
            return string.Empty;
        }

        private string BuildUrl(string artist)
        {
            StringBuilder url = new StringBuilder(this.baseUrl);
            // A null artist makes EscapeDataString throw here, outside any try, so the exception
            // reaches the caller of Retrieve.
            url.Append(Uri.EscapeDataString(artist));
            return url.ToString();
        }

        protected string Get(string url)
        {
            try
            {
                WebRequest request = WebRequest.Create(url);
                return GetResponse(request);
            }
            catch (WebException e)
            {
                e.ToString();
            }
            return string.Empty;
        }


        public List<SimilarArtistInterface> Retrieve(string artist)
        {
            List<SimilarArtistInterface> list = new List<SimilarArtistInterface>();
            string url = BuildUrl(artist);
            string response = Get(url);
            
            //parse results
            char[] lineSeparator = {'\n'};
            // An empty reply splits into a single empty line, so it yields an empty list.
            string[] result = response.Split(lineSeparator);
            foreach (string res in result)
            {
                char[] columnSeparator = { '\t' };
                string[] cell = res.Split(columnSeparator);
                // A line needs at least one tab; lines with a single column are skipped.
                if (cell.Length > 1)
                {
                    // The name is the first column and the similarity is the last, parsed with
                    // invariant culture; any middle columns are ignored. For example,
                    // "Artist\tx\t0.7" gives "Artist" with 0.7. A non-numeric last column throws
                    // to the caller.
                    list.Add(new SimilarArtistsServer(cell[0], Convert.ToSingle(cell[cell.Length - 1], CultureInfo.InvariantCulture)));
                }
            }
            return list;
        }
    }
}
