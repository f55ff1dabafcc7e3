/*
 * Downloads search suggestions for a text from a web suggestion service, sending browser-like
 * headers. Any failure is logged at debug level and yields an empty string, which callers treat as
 * "no response".
 */
using System;
using System.Net;
using System.IO;
using BelsaTra.Utils;

namespace IxroVex.SearchProposal
{
    public class YouTubeRequest
    {
        static string url = @"http://suggestqueries.google.com/complete/search?ds=yt&client=youtube&hjson=t&jsonp=window.yt.www.suggest.handleResponse&q={0}";

        private string BuildUrlRequest(string text)
        {
            // The text is percent-encoded, so "foo bar" is sent as q=foo%20bar. Null text makes
            // EscapeDataString throw, and the general catch below handles it.
            return string.Format(url, Uri.EscapeDataString(text));
        }

        public string GetResponse(string textToSearch)
        {
            string result = "";
            try 
	        {	        
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BuildUrlRequest(textToSearch));
                request.Accept = @"application/javascript, */*;q=0.8";
                request.Referer = @"http://www.youtube.com/";
		        request.Headers.Add("Accept-Language", @"en-US");
		        request.UserAgent = @"Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)";

                using (HttpWebResponse webResponse = request.GetResponse() as HttpWebResponse)
                using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
                {
                    // The whole reply is read as one string and left for a separate parser.
                    result = reader.ReadToEnd();
                }
            }
            catch (WebException e)
	        {
		        Logger.Instance().WriteLog(LogLevels.LL_DEBUG, @"YouTubeRequest WEBexception:" + e.ToString());
            }
	        catch (Exception e)
	        {
                Logger.Instance().WriteLog(LogLevels.LL_DEBUG, @"YouTubeRequest exception:" + e.ToString());
	        }
            return result;
        }
    }
}
