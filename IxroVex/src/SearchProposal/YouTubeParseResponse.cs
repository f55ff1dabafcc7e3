/*
 * Pulls suggestion strings out of a reply text. Each bracketed triple of quoted strings
 * contributes its first string, in the order found. Quoted strings cannot contain '"', so a triple
 * holding one is not matched.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace IxroVex.SearchProposal
{
    class YouTubeParseResponse
    {
        static string pattern = @"\[""(?<res>[^""]*)""\s*,\s*""([^""]*)""\s*,\s*""([^""]*)""\]";

        public List<string> Parse(string response)
	    {
		    List<string> results = new List<string>();
		    for (Match match = Regex.Match(response, pattern, RegexOptions.IgnoreCase); match.Success; match = match.NextMatch())
		    {
			    string value = match.Groups["res"].Value;
			    results.Add(value);
            }
		    return results;
	    }
    }
}
