/*
 * Fetches and parses suggestions for a text. It returns null when the request gave an empty reply,
 * but an empty list when a reply held no matches.
 */
using System.Collections.Generic;

namespace IxroVex.SearchProposal
{
    public class YouTubeSearchProposal
    {
        public List<string> GetResults(string text)
        {
            YouTubeRequest req = new YouTubeRequest();
            string response = req.GetResponse(text);
            if (!string.IsNullOrEmpty(response))
            {
                YouTubeParseResponse parser = new YouTubeParseResponse();
                return parser.Parse(response);
            }
            return null;
        }
    }
}
