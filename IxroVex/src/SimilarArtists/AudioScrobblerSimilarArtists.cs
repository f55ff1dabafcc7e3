/*
 * Retrieves artists similar to a given one from a web service that answers with comma-separated
 * lines. Retrieve builds the URL, downloads the text through Get and GetResponse, and turns each
 * line into a SimilarArtistsServer. Network failures are swallowed and produce an empty string,
 * which gives an empty list.
 */
using System.Collections.Generic;
using System;
using System.Text;
using System.Net;
using ManagedInterfaces;
using System.Globalization;

namespace IxroVex.SimilarArtists
{
    public class AudioScrobblerSimilarArtists : SimilarArtistsRetrieverInterface
    {
        private readonly string baseUrl = "http://ws.audioscrobbler.com/2.0/artist/";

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
                // The exception is discarded; only the empty result below reaches the caller.
                e.ToString();
            }
            return string.Empty;
        }

        private string BuildUrl(string artist)
        {
            StringBuilder url = new StringBuilder(this.baseUrl);
            // The artist name is percent-encoded into the path. A null name throws here, outside
            // any try, so the exception reaches the caller of Retrieve.
            url.Append(Uri.EscapeDataString(artist));
            url.Append("/similar.txt");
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
            string[] result = response.Split(lineSeparator);
            foreach (string res in result)
            {
                char[] columnSeparator = { ',' };
                string[] cell = res.Split(columnSeparator);
                // Lines with fewer than three columns, including the empty one left by an empty
                // reply, are skipped.
                if (cell.Length > 2)
                {
                    // The first column is the similarity, parsed with invariant culture, and the
                    // second column is ignored. The remaining columns are joined back with commas,
                    // so "0.85,x,Crosby, Stills" gives the name "Crosby, Stills". A non-numeric
                    // first column throws FormatException to the caller.
                    list.Add(new SimilarArtistsServer(string.Join(",", cell, 2, cell.Length - 2), Convert.ToSingle(cell[0], CultureInfo.InvariantCulture)));
                }
            }
            return list;
        }
    }
}
